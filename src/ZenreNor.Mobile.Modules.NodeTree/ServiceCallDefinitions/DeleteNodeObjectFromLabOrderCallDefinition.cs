/*
 * Wraps one call to the request tree service's DeleteNodeObjectFromLabOrderAsync, returning its
 * bool result. The constructor stores two references. In ExecuteCallAsync, both are passed to that
 * operation on the service resolved from the call context.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.RequestTree.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.NodeTree.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition to delete a node object from an existing lab order.
    /// </summary>
    [RequiresHasOperation(typeof(IRequestTreeServiceAsync), "DeleteNodeObjectFromLabOrderAsync")]
    internal class DeleteNodeObjectFromLabOrderCallDefinition : HasServiceCallDefinition<IRequestTreeServiceAsync, bool>
    {
        /// <summary>
        /// Holds the constructor's first argument, which ExecuteCallAsync passes first to
        /// DeleteNodeObjectFromLabOrderAsync, ahead of the node object reference.
        /// </summary>
        private readonly HiXObjectReference _functionRequestId;
        private readonly HiXObjectReference _nodeObjectId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Basic;
        protected override string ResultClassId { get; } = null;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadOnly;

        public DeleteNodeObjectFromLabOrderCallDefinition(
            HiXObjectReference functionRequestId,
            HiXObjectReference nodeObjectId)
        {
            _functionRequestId = functionRequestId;
            _nodeObjectId = nodeObjectId;
        }

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // The service's bool is returned unchanged.
            return await GetService(context).DeleteNodeObjectFromLabOrderAsync(_functionRequestId, _nodeObjectId);
        }
    }
}
