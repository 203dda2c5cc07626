/*
 * Runs Azure sign-in followed by HAS authentication for an enrollment and reports the resulting
 * authentication state. It also builds a service caller that fetches a token reference. The
 * authenticator created from the enrollment is handed to the authentication method before
 * authenticating. When the HAS flow completes with HiX credentials, the method also receives the
 * tokens. A null result or a missing state yields null instead of a state.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models.Authentication;
using ZenreNor.Mobile.Modules.Authentication.Azure;
using ZenreNor.Mobile.Modules.Authentication.Publics.Azure;
using ZenreNor.Mobile.Modules.Authentication.Publics.Azure.AuthenticationMethods;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.PlatformServices.Shared.Security;
using ZenreNor.PlatformServices.Shared.Security.AuthenticationTokenProviders;
using CREDA = ZenreNor.Mobile.Core.Authentication.AuthenticationStateResult;

namespace ZenreNor.Mobile.Modules.Authentication.Repositories
{
    /// <summary>
    /// Authentication rpository implementation for authentication via Azure.
    /// </summary>
    /// <seealso cref="IAzureAuthenticationRepository" />
    /// <seealso cref="Repository" />
    internal class AzureAuthenticationRepository : Repository, IAzureAuthenticationRepository
    {
        /// <summary>
        /// Executes the authentication using the corresponding <see cref="IAzureAuthenticationMethod"/>.
        /// </summary>
        /// <param name="authenticationMethod">The requested <see cref="IAzureAuthenticationMethod"/>.</param>
        /// <param name="enrollment">The <see cref="Enrollment"/>.</param>
        /// <returns>The result of the authentication.</returns>
        public async Task<IAuthenticationState> ExecuteAuthenticationAsync(IAzureAuthenticationMethod authenticationMethod, Enrollment.Publics.Models.Enrollment enrollment)
        {
            var authenticator = AzureAuthenticator.WithEnrollment(enrollment);
            // The method gets the authenticator before AuthenticateAsync runs, so it holds the
            // same instance that performs the sign-in.
            authenticationMethod.SetAuthenticator(authenticator);

            // The Azure and HAS steps are both added to the authenticator before the single
            // AuthenticateAsync call.
            var authenticationResult = await authenticator
                .WithAzureAuthentication()
                .WithHASAuthentication()
                .AuthenticateAsync();

            // A null result and a result without a state are treated alike: the caller gets null
            // rather than a state.
            var authenticationState = authenticationResult?.AuthenticationState;
            if (authenticationState == null)
            {
                return null;
            }

            // Any state other than HAS completion is returned unchanged, and no tokens are set.
            if (authenticationState.AuthenticationState != CREDA.HASAuthenticationCompleted)
            {
                return authenticationState;
            }

            // Only results that implement IHASAuthenticationResult can supply HiX credentials.
            // Other results keep their completed state but set no tokens.
            if (!(authenticationResult is IHASAuthenticationResult hasAuthenticationResult))
            {
                return authenticationState;
            }

            var credentials = hasAuthenticationResult.GetHiXCredentials();
            if (credentials == null)
            {
                // A completed HAS flow without HiX credentials is reported as a new
                // CredentialCoupleRequired state instead of the completed one.
                return ZenreNor.Mobile.Core.Models.Authentication.AuthenticationState.Create(CREDA.CredentialCoupleRequired);
            }

            if (!(authenticationState is IHASAuthenticationState hasAuthenticationState))
            {
                return authenticationState;
            }

            // Tokens are set only when every check passes: completed state, HAS result type,
            // non-null credentials and HAS state type. The same state object is then returned.
            authenticationMethod.SetTokens(credentials, hasAuthenticationState.GetHasUserToken());
            return authenticationState;
        }

        /// <summary>
        /// Gets a servicecaller that retrieves the token reference for a specific <see cref="IAuthenticationTokenProvider"/>.
        /// </summary>
        /// <param name="tokenProvider">The <see cref="IAuthenticationTokenProvider"/>.</param>
        /// <param name="securityTokenRequestOptionsProvider">The <see cref="ISecurityTokenRequestOptionsProvider"/>.</param>
        /// <returns>A <see cref="IServiceCaller"/> that retrieves a <see cref="TokenReference"/>.</returns>
        public IServiceCaller<TokenReference> GetTokenReferenceServiceCaller(IAuthenticationTokenProvider tokenProvider, ISecurityTokenRequestOptionsProvider securityTokenRequestOptionsProvider)
        {
            // Both providers go into the token-reference definition, and the factory's caller for
            // it is returned. This method itself awaits nothing.
            return Factory.CreateServiceCaller(new GetTokenReferenceServiceCallDefinition(tokenProvider, securityTokenRequestOptionsProvider));
        }
    }
}
