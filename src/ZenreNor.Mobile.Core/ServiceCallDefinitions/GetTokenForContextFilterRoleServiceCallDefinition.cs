/*
 * Requests a security token for a context filter role from the security token service, at user
 * level and without a result class id. The role is fixed when the definition is built and is sent
 * as-is on each execution.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.SecurityTokenService.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ISecurityTokenServiceAsync), nameof(ISecurityTokenServiceAsync.GetTokenForContextFilterRoleAsync))]
    internal sealed class GetTokenForContextFilterRoleServiceCallDefinition : HasServiceCallDefinition<ISecurityTokenServiceAsync, RequestSecurityTokenResponse>
    {
        private readonly HiXObjectReference _role;

        /// <summary>
        /// The role is stored without validation and forwarded unchanged to the service.
        /// </summary>
        public GetTokenForContextFilterRoleServiceCallDefinition(HiXObjectReference role)
        {
            _role = role;
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.User; }
        }

        protected override string ResultClassId
        {
            get { return null; }
        }

        protected override Task<RequestSecurityTokenResponse> ExecuteCallAsync(ServiceCallContext context)
        {
            return GetService(context).GetTokenForContextFilterRoleAsync(_role);
        }
    }
}
