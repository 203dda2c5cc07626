/*
 * Fetches, as an ExchangeCollection, the nodes under a root node in the context of a function
 * request. The function request and root node references are captured at construction.
 * ExecuteCallAsync first settles which node data template to use, then builds query options from
 * the context, that template and the base class's NodeView view path, and finally calls
 * GetNodesForNodeForFunctionRequestAsync.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.RequestTree.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.NodeTree.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition to get node tree data.
    /// </summary>
    [RequiresHasOperation(typeof(IRequestTreeServiceAsync), "GetNodesForNodeForFunctionRequestAsync")]
    [RequiresHasDataTemplate(NodeTemplate)]
    internal class GetNodesForRootNodeForFunctionRequestServiceCallDefinition : BaseNodesForRootNodeForFilterObjectServiceCallDefinition
    {
        private readonly HiXObjectReference _functionRequestId;
        private readonly HiXObjectReference _rootNodeId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Basic;
        /// <summary>
        /// Results are tagged with the UNIBOOM_NODE class id.
        /// </summary>
        protected override string ResultClassId { get; } = "UNIBOOM_NODE";

        public GetNodesForRootNodeForFunctionRequestServiceCallDefinition(
            HiXObjectReference functionRequestId,
            HiXObjectReference rootNodeId)
        {
            _functionRequestId = functionRequestId;
            _rootNodeId = rootNodeId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // VersionChecker picks between NodeTemplate_v2 and NodeTemplate; this must finish
            // before the query options are built, because the options carry the chosen template.
            var dataTemplate = await VersionChecker.DataTemplateVersionerAsync(NodeTemplateV2, NodeTemplate);
            var queryOptions = CreateQueryOptions(context, dataTemplate, View);
            return await GetService(context).GetNodesForNodeForFunctionRequestAsync(_functionRequestId, _rootNodeId, queryOptions);
        }
    }
}
