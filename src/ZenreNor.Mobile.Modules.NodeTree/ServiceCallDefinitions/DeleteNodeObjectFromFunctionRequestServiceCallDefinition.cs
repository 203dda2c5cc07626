/*
 * Wraps one call to the request tree service's DeleteNodeObjectFromFunctionRequestAsync, returning
 * its bool result. The constructor stores the function request and node object references.
 * ExecuteCallAsync resolves the service from the call context and passes the references in that
 * order.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.RequestTree.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.NodeTree.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition to delete a node object from an existing function request.
    /// </summary>
    [RequiresHasOperation(typeof(IRequestTreeServiceAsync), "DeleteNodeObjectFromFunctionRequestAsync")]
    internal class DeleteNodeObjectFromFunctionRequestServiceCallDefinition : HasServiceCallDefinition<IRequestTreeServiceAsync, bool>
    {
        private readonly HiXObjectReference _functionRequestId;
        private readonly HiXObjectReference _nodeObjectId;

        /// <summary>
        /// Level, result class id and data access mode are fixed values that the base definition
        /// reads; no result class id is set, and the result is a bool.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Basic;
        protected override string ResultClassId { get; } = null;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadOnly;

        public DeleteNodeObjectFromFunctionRequestServiceCallDefinition(
            HiXObjectReference functionRequestId,
            HiXObjectReference nodeObjectId)
        {
            _functionRequestId = functionRequestId;
            _nodeObjectId = nodeObjectId;
        }

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // Argument order matters here: the function request reference goes first and the node
            // object reference second.
            return await GetService(context).DeleteNodeObjectFromFunctionRequestAsync(_functionRequestId, _nodeObjectId);
        }
    }
}
