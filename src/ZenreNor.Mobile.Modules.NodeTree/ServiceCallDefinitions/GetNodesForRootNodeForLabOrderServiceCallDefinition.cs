/*
 * Requests the child nodes under a given root node within a lab order from the request-tree
 * service. The constructor stores both references. ExecuteCallAsync resolves a data template,
 * builds query options from it, the context and View, then passes them with both references to
 * GetNodesForNodeForLabOrderAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.RequestTree.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.ServiceCallDefinitions
{
    /// <summary>
    /// Declares the service operation and node template that this definition depends on, in the
    /// same terms that the call below uses.
    /// </summary>
    [RequiresHasOperation(typeof(IRequestTreeServiceAsync), nameof(IRequestTreeServiceAsync.GetNodesForNodeForLabOrderAsync))]
    [RequiresHasDataTemplate(NodeTemplate)]
    internal class GetNodesForRootNodeForLabOrderServiceCallDefinition : BaseNodesForRootNodeForFilterObjectServiceCallDefinition
    {
        private readonly HiXObjectReference _labOrderId;
        private readonly HiXObjectReference _rootNodeId;
        
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.PatientFunctionality;
        protected override string ResultClassId { get; } = "UNIBOOM_NODE";

        public GetNodesForRootNodeForLabOrderServiceCallDefinition(HiXObjectReference labOrderId, HiXObjectReference rootNodeId)
        {
            _labOrderId = labOrderId;
            _rootNodeId = rootNodeId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Lets the version checker choose between NodeTemplateV2 and NodeTemplate; the query
            // options carry whichever one it returns.
            string dataTemplate = await VersionChecker.DataTemplateVersionerAsync(NodeTemplateV2, NodeTemplate);

            ServiceQueryOptions options = CreateQueryOptions(context, dataTemplate, View);

            return await GetService(context).GetNodesForNodeForLabOrderAsync(_labOrderId, _rootNodeId, options);
        }
    }
}
