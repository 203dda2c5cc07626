using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Interfaces;
using ZenreNor.Mobile.Core.ServiceCallDefinitions;
using ZenreNor.PlatformServices.SecurityTokenService.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Repositories
{
    /// <summary>
    /// Contains service calls that take care of getting security tokens.
    /// </summary>
    internal sealed class SecurityTokenRepository : Repository, ISecurityTokenRepository
    {
        /// <summary>
        /// Gets the security token for context filter role service caller.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <returns>The service caller.</returns>
        public IServiceCaller<RequestSecurityTokenResponse> GetTokenForContextFilterRoleServiceCaller(HiXObjectReference role)
        {
            // The role reference picks the context filter role the returned token is issued for.
            return Factory.CreateServiceCaller(new GetTokenForContextFilterRoleServiceCallDefinition(role));
        }
    }
}
