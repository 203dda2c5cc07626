/*
 * Adds to IRepository one method that takes a HiXObjectReference role and returns a service caller
 * typed to RequestSecurityTokenResponse.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.SecurityTokenService.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Interfaces
{
    internal interface ISecurityTokenRepository : IRepository
    {
        IServiceCaller<RequestSecurityTokenResponse> GetTokenForContextFilterRoleServiceCaller(HiXObjectReference role);
    }
}
