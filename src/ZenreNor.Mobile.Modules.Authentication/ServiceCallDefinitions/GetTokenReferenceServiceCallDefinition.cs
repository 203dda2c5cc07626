using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Security;
using ZenreNor.PlatformServices.Shared.Security.AuthenticationTokenProviders;

namespace ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions
{
    /// <summary>
    /// Requests a user token from the security token service with the given token provider, over
    /// the connection that has no user token yet.
    /// </summary>
    internal sealed class GetTokenReferenceServiceCallDefinition : ServiceCallDefinition<TokenReference>
    {
        private const string TokenReferenceClaim = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/tokenreference";
        private const string LogUserClaim = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/loguser";

        private readonly IAuthenticationTokenProvider _tokenProvider;
        private readonly ISecurityTokenRequestOptionsProvider _securityTokenRequestOptionsProvider;

        /// <summary>
        /// A token request for <paramref name="tokenProvider"/>.
        /// </summary>
        public GetTokenReferenceServiceCallDefinition(IAuthenticationTokenProvider tokenProvider, ISecurityTokenRequestOptionsProvider securityTokenRequestOptionsProvider)
        {
            _tokenProvider = tokenProvider;
            _securityTokenRequestOptionsProvider = securityTokenRequestOptionsProvider;
        }

        /// <summary>
        /// The token reference claim of the received token, or null when none was received.
        /// </summary>
        protected override async Task<TokenReference> ExecuteCallAsync(ServiceCallContext context)
        {
            var hasCommunicationService = (IInternalHasCommunicationService)ServiceLocator.Default.GetService<IHasCommunicationService>();
            var receivedSecurityToken = await hasCommunicationService.UnauthenticatedClientActionHelper.RequestSecurityTokenAsync(_tokenProvider, _securityTokenRequestOptionsProvider.SecurityTokenRequestOptions);
            if (receivedSecurityToken == null)
            {
                return null;
            }

            ApplicationInfo.LogUserId = receivedSecurityToken.Token.GetClaimValue(LogUserClaim);
            return new TokenReference(receivedSecurityToken.Token.GetClaimValue(TokenReferenceClaim));
        }
    }
}
