using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Models.Authentication;
using ZenreNor.Mobile.Core.Services.Interface;

using Microsoft.Identity.Client;

using System;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services
{
    /// <summary>
    /// Gets Azure tokens through MSAL by trying silent acquisition first and falling back to an
    /// interactive prompt.
    /// </summary>
    internal sealed class AzureAuthenticationService : IAzureAuthenticationService
    {
        private IAzureResources _azureResources;
        private IPublicClientApplication _publicClientApp;

        private ILogService LogService
        {
            get { return ServiceLocator.Default.GetService<ILogService>(); }
        }

        public async Task<IAuthenticationState> AuthenticationOnAzureAsync(string loginHint)
        {
            // SetTenant must run first because it creates the Azure resources used below.
            if (_azureResources == null)
                throw new InvalidOperationException($"Azure resources not initialized. Please call SetTenant first before calling {nameof(AuthenticationOnAzureAsync)}");

            //These have to be reinitialized otherwise there will be an invalid thread locking error
            _publicClientApp = _azureResources.CreatePublicClientApplication();

            //Get the current accounts. We need to do this to be able to logout
            var existingAccounts = await _publicClientApp.GetAccountsAsync();
            // The account lookup ignores case; with no match, the silent call receives a null
            // account.
            var loggedInAccount = existingAccounts?.FirstOrDefault(a => a.Username.Equals(loginHint, StringComparison.OrdinalIgnoreCase));

            try
            {
                // Forces a token refresh only when a cached account matched the login hint.
                var authenticationResult = await _publicClientApp.AcquireTokenSilent(_azureResources.Scopes, loggedInAccount)
                    .WithForceRefresh(loggedInAccount != null)
                    .ExecuteAsync();

                return AuthenticationState.CreateAzureAuthenticationState(authenticationResult, AuthenticationStateResult.Success);
            }
            catch (MsalUiRequiredException)
            {
                //Happens when there are zero or more than 1 accounts, or if the user has turned off their azure refresh token.
                //This triggers if the user tries to use Microsoft Authentication and has multiple accounts, but wants to use the current account (for anything but Azure). The login would fail because it does not know which Global account
                try
                {
                    var authenticationBuilder = _publicClientApp.AcquireTokenInteractive(_azureResources.Scopes)
                        .WithPrompt(Prompt.ForceLogin)

                        //Only use embedded webview if personal system web view is not available
                        .WithUseEmbeddedWebView(!_publicClientApp.IsSystemWebViewAvailable);

                    // With an empty hint, the interactive prompt starts without any preselected
                    // account.
                    if (!string.IsNullOrEmpty(loginHint))
                    {
                        authenticationBuilder = loggedInAccount == null
                            ? authenticationBuilder.WithLoginHint(loginHint)

                            //If we do not know which global account to use v.s. the azure Account
                            //we need to use the same account as currently signed in.
                            : authenticationBuilder.WithAccount(loggedInAccount);
                    }

                    var authenticationResult = await authenticationBuilder
                        .ExecuteAsync();

                    return AuthenticationState.CreateAzureAuthenticationState(authenticationResult, AuthenticationStateResult.Success);
                }
                catch (MsalException ex)
                {
                    return HandelAuthenticationException(ex);
                }
            }
            catch (MsalException ex)
            {
                return HandelAuthenticationException(ex);
            }
        }

        /// <summary>
        /// Access denied and cancellation map to UserCanceled; every other MSAL error maps to
        /// AzureAuthenticationFailed.
        /// </summary>
        private IAuthenticationState HandelAuthenticationException(MsalException exception)
        {
            LogService.LogException(exception);

            switch (exception.ErrorCode)
            {
                case "access_denied":
                case "authentication_canceled":
                    return AuthenticationState.Create(AuthenticationStateResult.UserCanceled);
            }

            return AuthenticationState.Create(AuthenticationStateResult.AzureAuthenticationFailed);
        }

        /// <summary>
        /// Failures in creating the resources are logged and rethrown unchanged.
        /// </summary>
        private void SetTenant(string clientId, string tenantId, string resource)
        {
            try
            {
                //Set up common authority URI
                _azureResources = AzureResources.Create(
                    clientId,
                    resource,
                    tenantId,
                    ApplicationInfo.AzureActiveDirectoryRedirectUri);
            }
            catch (InvalidOperationException origException)
            {
                LogService.LogException(origException);
                throw;
            }
        }

        /// <summary>
        /// An empty username, or one with no cached account, returns without doing anything.
        /// </summary>
        private async Task InvalidateCurrentSessionAsync(string username)
        {
            if (string.IsNullOrWhiteSpace(username))
                return;

            // Builds the client lazily when invalidation runs before any authentication, which
            // still requires SetTenant to have run first.
            if (_publicClientApp == null)
            {
                if (_azureResources == null)
                    throw new InvalidOperationException($"Invalidating session without {nameof(_azureResources)}. Call {nameof(SetTenant)} first");

                _publicClientApp = _azureResources.CreatePublicClientApplication();
            }

            var accounts = await _publicClientApp.GetAccountsAsync();
            var account = accounts?.FirstOrDefault(a => a.Username.Equals(username, StringComparison.OrdinalIgnoreCase));

            if (account == null)
                return;

            await _publicClientApp.RemoveAsync(account);
        }

        #region EXPLICIT INTERFACE METHODS
        Task<IAuthenticationState> IAzureAuthenticationService.AuthenticateAsync(string loginHint)
        {
            return AuthenticationOnAzureAsync(loginHint);
        }

        void IAzureAuthenticationService.SetTenant(string clientId, string tenantId, string resourceId)
        {
            SetTenant(clientId, tenantId, resourceId);
        }

        Task IAzureAuthenticationService.InvalidateCurrentSessionAsync(string username)
        {
            return InvalidateCurrentSessionAsync(username);
        }
        #endregion
    }
}
