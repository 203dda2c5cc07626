/*
 * Wraps one call to the request tree service's AddNodeObjectToFunctionRequestAsync as a service
 * call definition whose result is a bool. The constructor captures the function request and node
 * object references. ExecuteCallAsync later resolves the service from the call context and passes
 * both references through unchanged.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.RequestTree.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.NodeTree.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition to add a new node object to an existing function request.
    /// </summary>
    [RequiresHasOperation(typeof(IRequestTreeServiceAsync), "AddNodeObjectToFunctionRequestAsync")]
    internal class AddNodeObjectToFunctionRequestServiceCallDefinition : HasServiceCallDefinition<IRequestTreeServiceAsync, bool>
    {
        /// <summary>
        /// Reference to the function request to add to; set once in the constructor and sent as the
        /// first argument of the service call.
        /// </summary>
        private readonly HiXObjectReference _functionRequestId;
        private readonly HiXObjectReference _nodeObjectId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Basic;
        /// <summary>
        /// No result class id is set, and the call yields a bool.
        /// </summary>
        protected override string ResultClassId { get; } = null;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadOnly;

        public AddNodeObjectToFunctionRequestServiceCallDefinition(
            HiXObjectReference functionRequestId,
            HiXObjectReference nodeObjectId)
        {
            _functionRequestId = functionRequestId;
            _nodeObjectId = nodeObjectId;
        }

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            return await GetService(context).AddNodeObjectToFunctionRequestAsync(_functionRequestId, _nodeObjectId);
        }
    }
}
