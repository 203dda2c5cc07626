/*
 * Fetches the top-level nodes of a function request from the request-tree service. The constructor
 * stores the request reference. ExecuteCallAsync builds query options from the context and the
 * shared NodeView path, passes them with that reference to GetTopNodesForFunctionRequestAsync, and
 * returns the service's collection unchanged.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.RequestTree.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IRequestTreeServiceAsync), nameof(IRequestTreeServiceAsync.GetTopNodesForFunctionRequestAsync))]
    internal class GetTopNodesForFunctionRequestServiceCallDefinition : HasCollectionServiceCallDefinition<IRequestTreeServiceAsync>
    {
        /// <summary>
        /// A static initializer runs once per type, so this path keeps the ApplicationViewFolder
        /// value from this class's first use and does not pick up later changes.
        /// </summary>
        private static string _view = ApplicationInfo.ApplicationViewFolder + "NodeView";
        private readonly HiXObjectReference _functionRequestId;
        
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.PatientFunctionality;
        protected override string ResultClassId { get; } = "UNIBOOM_NODE";

        public GetTopNodesForFunctionRequestServiceCallDefinition(HiXObjectReference functionRequestId)
        {
            _functionRequestId = functionRequestId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions options = CreateQueryOptions(context, string.Empty, _view);

            return await GetService(context).GetTopNodesForFunctionRequestAsync(_functionRequestId, options);
        }
    }
}
