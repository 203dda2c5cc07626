/*
 * Wraps one call to the request tree service's AddNodeObjectToLabOrderAsync, returning its bool
 * result. The lab order and node object references are fixed at construction. ExecuteCallAsync
 * resolves the service from the context passed in and forwards both references in that order.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.RequestTree.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.NodeTree.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition to add a new node object to an existing lab order.
    /// </summary>
    [RequiresHasOperation(typeof(IRequestTreeServiceAsync), "AddNodeObjectToLabOrderAsync")]
    internal class AddNodeObjectToLabOrderServiceCallDefinition : HasServiceCallDefinition<IRequestTreeServiceAsync, bool>
    {
        /// <summary>
        /// Both references are readonly, so one instance always issues the same lab order and node
        /// object pair.
        /// </summary>
        private readonly HiXObjectReference _labOrderId;
        private readonly HiXObjectReference _nodeObjectId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Basic;
        protected override string ResultClassId { get; } = null;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadOnly;

        public AddNodeObjectToLabOrderServiceCallDefinition(
            HiXObjectReference labOrderId,
            HiXObjectReference nodeObjectId)
        {
            _labOrderId = labOrderId;
            _nodeObjectId = nodeObjectId;
        }

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // The bool comes straight from the service; this class adds no checks or mapping of
            // its own.
            return await GetService(context).AddNodeObjectToLabOrderAsync(_labOrderId, _nodeObjectId);
        }
    }
}
