/*
 * Searches a lab order's nodes for given text, following the same flow as the function-request
 * search. It stores the reference and text, builds query options from DataTemplate and
 * SearchLabOrderNodesView, then calls SearchNodesForLabOrderAsync with both values.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.RequestTree.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.ServiceCallDefinitions
{
    /// <summary>
    /// Declares the search operation and SearchNodesTemplate as requirements, matching the call
    /// made in ExecuteCallAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IRequestTreeServiceAsync), nameof(IRequestTreeServiceAsync.SearchNodesForLabOrderAsync))]
    [RequiresHasDataTemplate(SearchNodesTemplate)]
    internal class SearchNodesForLabOrderServiceServiceCallDefinition : BaseSearchNodesServiceCallDefinition
    {
        private readonly HiXObjectReference _labOrderId;
        private readonly string _text;
        private string View => ApplicationInfo.ApplicationViewFolder + "SearchLabOrderNodesView";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.PatientFunctionality;
        protected override string ResultClassId { get; } = "UNIBOOM_NODE";

        public SearchNodesForLabOrderServiceServiceCallDefinition(HiXObjectReference labOrderId, string text)
        {
            _labOrderId = labOrderId;
            // The text reaches the service unchanged; it is not trimmed or validated here.
            _text = text;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions options = CreateQueryOptions(context, DataTemplate, View);
            
            // Returns the service's collection as is, with no filtering or mapping in this class.
            return await GetService(context).SearchNodesForLabOrderAsync(_labOrderId, _text, options);
        }
    }
}
