/*
 * Searches a function request's nodes for given text through the request-tree service. The
 * constructor stores the request reference and the text. ExecuteCallAsync combines DataTemplate
 * with this class's own view path into query options and sends them, with both stored values, to
 * SearchNodesForFunctionRequestAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.RequestTree.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IRequestTreeServiceAsync), nameof(IRequestTreeServiceAsync.SearchNodesForFunctionRequestAsync))]
    [RequiresHasDataTemplate(SearchNodesTemplate)]
    internal class SearchNodesForFunctionRequestServiceServiceCallDefinition : BaseSearchNodesServiceCallDefinition
    {
        private readonly HiXObjectReference _functionRequestId;
        /// <summary>
        /// Kept exactly as given; no null or empty check happens here.
        /// </summary>
        private readonly string _text;
        /// <summary>
        /// Recomputed on each access, so ApplicationViewFolder is read on every call rather than
        /// fixed once, as it is in the static view fields of the top-node definitions.
        /// </summary>
        private string View => ApplicationInfo.ApplicationViewFolder + "SearchFunctionRequestNodesView";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.PatientFunctionality;
        protected override string ResultClassId { get; } = "UNIBOOM_NODE";

        public SearchNodesForFunctionRequestServiceServiceCallDefinition(HiXObjectReference functionRequestId, string text)
        {
            _functionRequestId = functionRequestId;
            _text = text;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions options = CreateQueryOptions(context, DataTemplate, View);
            
            return await GetService(context).SearchNodesForFunctionRequestAsync(_functionRequestId, _text, options);
        }
    }
}
