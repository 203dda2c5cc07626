/*
 * Requests a security token by going straight to the authenticated client action helper rather
 * than a typed platform service. The token provider and the request options provider are supplied
 * at construction, and the options are read only when the call runs.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Shared.Security.AuthenticationTokenProviders;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    internal class RequestSecurityTokenServiceCallDefinition : ServiceCallDefinition<ReceivedSecurityToken>
    {
        private readonly SelectPatientAuthenticationTokenProvider _authenticationTokenProvider;
        private readonly ISecurityTokenRequestOptionsProvider _securityTokenRequestOptionsProvider;

        /// <summary>
        /// Resolved through the service locator on every access. The cast throws if the registered
        /// communication service does not implement the internal interface.
        /// </summary>
        private IInternalHasCommunicationService HasCommunication => (IInternalHasCommunicationService)ServiceLocator.Default.GetService<IHasCommunicationService>();

        public RequestSecurityTokenServiceCallDefinition(SelectPatientAuthenticationTokenProvider authenticationTokenProvider, ISecurityTokenRequestOptionsProvider securityTokenRequestOptionsProvider)
        {
            _authenticationTokenProvider = authenticationTokenProvider;
            _securityTokenRequestOptionsProvider = securityTokenRequestOptionsProvider;
        }

        /// <summary>
        /// The context is not used.
        /// </summary>
        protected override Task<ReceivedSecurityToken> ExecuteCallAsync(ServiceCallContext context)
        {
            return HasCommunication.AuthenticatedClientActionHelper.RequestSecurityTokenAsync(_authenticationTokenProvider, _securityTokenRequestOptionsProvider.SecurityTokenRequestOptions);
        }
    }
}
