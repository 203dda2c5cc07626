/*
 * Fetches the top-level nodes of a lab order the same way as the function-request variant. It
 * stores the reference, builds query options from the context and the NodeView path, then calls
 * GetTopNodesForLabOrderAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.RequestTree.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IRequestTreeServiceAsync), nameof(IRequestTreeServiceAsync.GetTopNodesForLabOrderAsync))]
    internal class GetTopNodesForLabOrderServiceCallDefinition : HasCollectionServiceCallDefinition<IRequestTreeServiceAsync>
    {
        private static string _view = ApplicationInfo.ApplicationViewFolder + "NodeView";
        private readonly HiXObjectReference _labOrderId;
        
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.PatientFunctionality;
        protected override string ResultClassId { get; } = "UNIBOOM_NODE";

        public GetTopNodesForLabOrderServiceCallDefinition(HiXObjectReference labOrderId)
        {
            _labOrderId = labOrderId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Passes string.Empty where the search and root-node definitions pass a named data
            // template. This class also declares only the operation requirement, with no
            // data-template attribute.
            ServiceQueryOptions options = CreateQueryOptions(context, string.Empty, _view);

            return await GetService(context).GetTopNodesForLabOrderAsync(_labOrderId, options);
        }
    }
}
