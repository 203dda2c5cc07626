/*
 * Runs an Azure sign-in and then a HAS token exchange for one enrollment through a fluent chain.
 * WithEnrollment creates the instance, and WithAzureAuthentication and WithHASAuthentication set
 * flags through the chained interfaces. AuthenticateAsync then runs the enabled steps in that
 * order, keeping the latest state in _authenticationState. The HAS step tries each calculated
 * connection until one yields a token and records that connection. GetHiXCredentials later turns a
 * successful state into HiXCredentials and selects the environment globally. The instance itself
 * is returned as the authentication result.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.Mobile.Modules.Authentication.Azure.AuthenticationMethods;
using ZenreNor.Mobile.Modules.Authentication.Azure.Utils;
using ZenreNor.Mobile.Modules.Authentication.Publics.Azure;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Security;
using ZenreNor.Mobile.Core.Models.Authentication;
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Security.AuthenticationTokenProviders;
using ZenreNor.PlatformServices.Shared.Security.Credentials;
using ZenreNor.Mobile.Modules.Authentication.Helpers;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;

namespace ZenreNor.Mobile.Modules.Authentication.Azure
{
    internal class AzureAuthenticator : IAuthenticationResult, IAzureAuthenticationExecutor, IAzureAuthenticator, IAzureHasAutenticator, IHASAuthenticationResult
    {
        /// <summary>
        /// Connection that produced the HAS token; it is written only on success in
        /// GetHasTokenAsync and is passed into the HiX credentials.
        /// </summary>
        private ConnectionInfo _loggedOnConnectionInfo;
        /// <summary>
        /// Captured by AuthenticateWithHASAsync and read back by GetHiXCredentials to build the
        /// selected environment.
        /// </summary>
        private EnrolledEnvironment _enrolledEnvironment;
        private bool _authenticateWithAzure;
        private bool _authenticateWithHAS;
        /// <summary>
        /// Each authentication step replaces this state, so it holds the Azure result until the HAS
        /// step overwrites it.
        /// </summary>
        private IAuthenticationState _authenticationState;
        private Enrollment.Publics.Models.Enrollment _enrollment;

        /// <summary>
        /// These services and repositories are resolved from the service locator on every access
        /// rather than cached.
        /// </summary>
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        private IAzureAuthenticationRepository AzureAuthenticationRepository =>
            RepositoryService.GetRepository<IAzureAuthenticationRepository>();

        private IEnrollmentV2Repository EnrollmentRepository =>
            RepositoryService.GetRepository<IEnrollmentV2Repository>();

        private IAzureAuthenticationService AzureAuthService => ServiceLocator.Default.GetService<IAzureAuthenticationService>();

        IAuthenticationState IAuthenticationResult.AuthenticationState =>
            _authenticationState;

        /// <summary>
        /// The private constructor forces creation through WithEnrollment, which rejects a null
        /// enrollment.
        /// </summary>
        private AzureAuthenticator() { }

        /// <summary>
        /// Authenticate to Azure and HiX application
        /// </summary>
        public static IAzureAuthenticator WithEnrollment(Enrollment.Publics.Models.Enrollment enrollment)
        {
            if (enrollment == null) throw new ArgumentNullException(nameof(enrollment));

            return new AzureAuthenticator()
            {
                _enrollment = enrollment
            };
        }

        /// <summary>
        /// Explicit implementations forward to private methods, so each chain step is reachable
        /// only through the interface returned by the step before it.
        /// </summary>
        IAzureHasAutenticator IAzureAuthenticator.WithAzureAuthentication()
        {
            return WithAzureAuthentication();
        }

        private IAzureHasAutenticator WithAzureAuthentication()
        {
            _authenticateWithAzure = true;
            return this;
        }

        IAzureAuthenticationExecutor IAzureHasAutenticator.WithHASAuthentication()
        {
            return WithHASAuthentication();
        }

        private IAzureAuthenticationExecutor WithHASAuthentication()
        {
            _authenticateWithHAS = true;
            return this;
        }

        Task<IAuthenticationResult> IAzureAuthenticationExecutor.AuthenticateAsync()
        {
            return AuthenticateAsync();
        }

        private async Task<IAuthenticationResult> AuthenticateAsync()
        {
            // If Azure is not enabled, a fresh instance keeps a null state, so the HAS step is
            // skipped and the result is not successful.
            if (_authenticateWithAzure)
            {
                _authenticationState = await AuthenticateWithAzureAsync();
            }

            if (_authenticationState?.AuthenticationState == AuthenticationStateResult.Success)
            {
                // Azure-only chains return right after a successful Azure sign-in.
                if (!_authenticateWithHAS) return this;

                _authenticationState = await AuthenticateWithHASAsync();

                if (_authenticationState?.AuthenticationState == AuthenticationStateResult.Success)
                {
                    // After HAS success, the Azure username is stored on the enrollment;
                    // AuthenticateWithAzureAsync and session invalidation read it back later.
                    if (_authenticationState is IAzureAuthenticationState azureAuthenticationState)
                    {
                        await EnrollmentRepository.UpdateEnrollmentWithAuthenticationResultUsernameAsync(_enrollment,
                            azureAuthenticationState.AuthenticationResultUsername);
                    }
                }
            }

            return this;
        }

        private async Task<IAuthenticationState> AuthenticateWithAzureAsync()
        {
            var tenant = GetTenant(_enrollment);

            // A missing tenant yields Unknown, while a tenant that SetTenant rejects with
            // InvalidOperationException yields Failed.
            if (tenant == null) return AuthenticationState.Create(AuthenticationStateResult.Unknown);

            try
            {
                AzureAuthService.SetTenant(tenant.ClientId, tenant.TenantId, tenant.Resource);
            }
            catch (InvalidOperationException)
            {
                return AuthenticationState.Create(AuthenticationStateResult.Failed);
            }

            // An empty username is passed when the enrollment has none recorded.
            var username = _enrollment.AuthenticationResultUsername ?? string.Empty;

            return await AzureAuthService.AuthenticateAsync(username);
        }

        private async Task<TokenReference> RequestHasTokenAsync(string azureToken)
        {
            // Wraps the raw Azure access token as {"access_token":"..."} and exchanges it without
            // a logon group.
            return await RequestHasTokenAsync(AzureHelpers.GetJwt(FederatedTokenType.AccessToken, azureToken), null);
        }

        /// <summary>
        /// AzureAuthenticationMethod also uses this overload with a logon group. An error recorded
        /// by the service caller is rethrown rather than returned, while a null token with no
        /// recorded error comes back as null.
        /// </summary>
        public async Task<TokenReference> RequestHasTokenAsync(string parsedToken, IObjectModel logOnGroup)
        {

            var authenticationTokenProvider = await CreateAuthenticationTokenProviderAsync(parsedToken, logOnGroup);

            var tokenReferenceServiceCaller =
                AzureAuthenticationRepository.GetTokenReferenceServiceCaller
                (authenticationTokenProvider,
                    ((IInternalHasCommunicationService) ServiceLocator.Default.GetService<IHasCommunicationService>())
                        .SecurityTokenRequestOptionsProvider);

            var token = await tokenReferenceServiceCaller.ExecuteAsync();

            if (tokenReferenceServiceCaller.LastKnownError != null) throw tokenReferenceServiceCaller.LastKnownError;

            return token;
        }

        private async Task<AuthenticationTokenProvider<FederatedCredentials>> CreateAuthenticationTokenProviderAsync(string parsedToken, IObjectModel logOnGroup = null)
        {
            // The credentials are fetched before the null check; instances from WithEnrollment
            // always carry a non-null enrollment.
            var enrollmentCredentials = await EnrollmentRepository.GetEnrollmentCredentialsAsync(_enrollment);

            if (_enrollment == null)
                throw new InvalidOperationException("Can't authenticate without enrollment");

            var federatedCredentials = new FederatedCredentials
            {
                Token = parsedToken
            };

            if (logOnGroup != null)
            {
                // The group's object ids are joined with no separator, so ids 12 and 7 give "127".
                federatedCredentials.LoginGroup = string.Concat(logOnGroup.ObjectId.ObjectIds);
            }

            return new AuthenticationTokenProvider<FederatedCredentials>
                (
                    ApplicationInfo.AzureActiveDirectoryAuthenticationMethodId,
                    federatedCredentials,
                    enrollmentCredentials
                );
        }

        private async Task<IAuthenticationState> GetHasTokenAsync(ConnectionInfo connectionInfo,
            IAuthenticationState authenticationState)
        {
            // A missing state is turned into Failed instead of attempting a token request.
            if (authenticationState == null) return AuthenticationState.Create(AuthenticationStateResult.Failed);

            // A state that is not both HAS-capable and Azure-based is returned unchanged, without
            // any token request.
            if (!(authenticationState is IHASAuthenticationState hasAuthenticationState)
                || !(authenticationState is IAzureAuthenticationState azureAuthenticationState)) return authenticationState;

            // The connection is initialized first so that the token request goes over this
            // connection.
            await ApplicationServices.Instance.InitializeConnectionAsync(connectionInfo);

            try
            {
                var tokenReference = await RequestHasTokenAsync(azureAuthenticationState.GetAzureAccessToken());

                // Both a null token and any exception give Rejected, which lets
                // AuthenticateWithHASAsync move on to the next connection.
                if(tokenReference == null) return AuthenticationState.Create(AuthenticationStateResult.Rejected);

                // The connection is recorded only when a token was obtained.
                _loggedOnConnectionInfo = connectionInfo;
                return hasAuthenticationState.SetHasUserToken(tokenReference);
            }
            catch
            {
                return AuthenticationState.Create(AuthenticationStateResult.Rejected);
            }
        }

        private async Task<IAuthenticationState> AuthenticateWithHASAsync()
        {
            _enrolledEnvironment = _enrollment?.Configuration?.CurrentEnvironment;

            // Without a current environment there are no connections to try, so the result is
            // Failed.
            if (_enrolledEnvironment == null) return AuthenticationState.Create(AuthenticationStateResult.Failed);

            var connectionInfos = await EnrollmentHelper.CalculateConnectionInfosAsync(_enrolledEnvironment);

            IAuthenticationState newAuthenticationState = null;

            // Connections are tried in order, stopping at Success or Cancelled; otherwise the last
            // attempt's state is returned, and an empty list returns null, which AuthenticateAsync
            // treats as unsuccessful.
            foreach (var connectionInfo in connectionInfos)
            {
                // Every attempt starts from the stored Azure state, not from the previous
                // connection's result.
                newAuthenticationState = await GetHasTokenAsync(connectionInfo, _authenticationState);

                if (newAuthenticationState?.AuthenticationState == AuthenticationStateResult.Success) break;

                if (newAuthenticationState?.AuthenticationState == AuthenticationStateResult.Cancelled) break;
            }

            return newAuthenticationState;
        }

        ICredentials IHASAuthenticationResult.GetHiXCredentials()
        {
            return GetHiXCredentials();
        }

        private HiXCredentials GetHiXCredentials()
        {
            // The result is null unless the state is HAS-capable, successful and Azure-based,
            // checked in that order.
            if (!(_authenticationState is IHASAuthenticationState hasAuthenticationState)) return null;

            if (_authenticationState.AuthenticationState != AuthenticationStateResult.Success) return null;

            if (!(_authenticationState is IAzureAuthenticationState azureAuthenticationState)) return null;

            // The selected environment takes its id and name from the enrolled environment, plus a
            // fixed third argument.
            var selectedEnvironment = new SelectedEnvironment(_enrolledEnvironment.Environment.Id,
                _enrolledEnvironment.Environment.Name, "test");

            // The credentials combine the enrollment's user name, the Azure result username, the
            // HAS user token and the connection that produced it.
            var hixCredentials = new HiXCredentials(_enrollment.UserName, azureAuthenticationState.AuthenticationResultUsername,
                string.Empty,
                selectedEnvironment?.Id,
                selectedEnvironment?.Name, hasAuthenticationState.GetHasUserToken(), _loggedOnConnectionInfo,
                DateTime.MinValue);

            // Selecting the environment globally also makes
            // AzureAuthenticationMethod.InvalidateCurrentSessionAsync clear the Azure session
            // later.
            ServiceLocator.Default.GetService<IEnrollmentService>().SetSelectedEnvironment(selectedEnvironment);

            return hixCredentials;
        }

        public Tenant GetTenant(Enrollment.Publics.Models.Enrollment enrollment)
        {
            // The result is null when the enrollment or any link in the chain is missing.
            return enrollment?.Configuration?.CurrentEnvironment?.Tenant;
        }
    }
}
