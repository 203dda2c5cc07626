/*
 * Extends HasAuthenticationMethod with Azure-specific steps. RestoreActiveSessionAsync reads the
 * last used enrollment and pushes its tenant into the Azure authentication service.
 * LogOnWithLogOnGroup swaps the current user token for one bound to a chosen logon group.
 * InvalidateCurrentSessionAsync clears Azure's session before the base invalidation.
 * LogOnWithLogOnGroup needs an authenticator from SetAuthenticator or from a restore, and it needs
 * the token from SetTokens.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Interfaces;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.Mobile.Modules.Authentication.Constants;
using ZenreNor.Mobile.Modules.Authentication.Publics.Azure;
using ZenreNor.Mobile.Modules.Authentication.Publics.Azure.AuthenticationMethods;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Security;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Authentication.Azure.AuthenticationMethods
{
    public sealed class AzureAuthenticationMethod : HasAuthenticationMethod, IAzureAuthenticationMethod
    {
        private AzureAuthenticator _azureAuthenticator;

        public AzureAuthenticationMethod(Func<IViewViewModelPair> viewViewModelPairGenerator) : base(viewViewModelPairGenerator)
        {
        }

        public void SetAuthenticator(IAzureAuthenticator azureAuthenticator)
        {
            // The cast needs the concrete AzureAuthenticator, so any other IAzureAuthenticator
            // implementation throws InvalidCastException here, while null is stored as null.
            _azureAuthenticator = (AzureAuthenticator) azureAuthenticator;
        }

        protected override async Task<IObjectModel> LogOnWithLogOnGroup()
        {
            // When the repository reports that federated login groups are unavailable, the method
            // returns null and leaves UserToken untouched.
            if (!(await ServiceLocator.Default.GetService<IRepositoryService>()
                .GetRepository<IAuthenticationRepository>()
                .SupportsFederatedAuthenticationWithLoginGroups().IsAvailableAsync()))
                return null;

            if (_azureAuthenticator == null)
                throw new InvalidOperationException("AzureAuthenticator is needed to Log on with logongroup");

            // Assumes the generated pair's view model implements IAuthenticationViewModel,
            // otherwise the cast throws; a null selection returns null with the token unchanged.
            var selectedLogOnGroup = await ((IAuthenticationViewModel) ViewViewModelPairGenerator().ViewModel).GetSelectedLogOnGroupAsync();

            if (selectedLogOnGroup == null) return null;

            // The existing token's Reference is sent together with the chosen group, and the
            // returned group-scoped token replaces UserToken, so UserToken must already be set.
            UserToken = await _azureAuthenticator.RequestHasTokenAsync(UserToken.Reference, selectedLogOnGroup);

            return selectedLogOnGroup;
        }

        /// <summary>
        /// Sets the HiX credentials and the user token that LogOnWithLogOnGroup uses to request a new token.
        /// </summary>
        public void SetTokens(ICredentials credentials, TokenReference tokenReference)
        {
            // Null and any credentials other than HiXCredentials fail the pattern match and throw.
            if (!(credentials is HiXCredentials hixCredentials))
                throw new InvalidOperationException("trying to authenticate to HiX without correct credentials.");

            HixCredentials = hixCredentials;

            UserToken = tokenReference;
        }

        protected override async Task<bool> RestoreActiveSessionAsync()
        {
            // The base result is ignored; the outcome depends only on the enrollment and tenant
            // checks below.
            await base.RestoreActiveSessionAsync();

            var enrollment = await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IEnrollmentV2Repository>()
                .GetLastUsedEnrollmentAsync();

            if (enrollment == null) return false;

            // Keeps an authenticator already given through SetAuthenticator, otherwise builds one
            // from this enrollment.
            _azureAuthenticator = _azureAuthenticator ?? (AzureAuthenticator) AzureAuthenticator.WithEnrollment(enrollment);

            var tenant = _azureAuthenticator.GetTenant(enrollment);

            // An enrollment whose current environment has no tenant cannot restore a session.
            if (tenant == null) return false;

            ServiceLocator.Default.GetService<IAzureAuthenticationService>()
                .SetTenant(tenant.ClientId, tenant.TenantId, tenant.Resource);
            return true;
        }

        /// <summary>
        /// Required for Azure B2C As it caches the tokens.
        /// </summary>
        public override async Task InvalidateCurrentSessionAsync()
        {
            // Without a selected environment or an authenticator, only the base invalidation runs.
            if (ServiceLocator.Default.GetService<IEnrollmentService>().SelectedEnvironment == null)
            {
                await base.InvalidateCurrentSessionAsync();
                return;
            }

            if (_azureAuthenticator == null)
            {
                await base.InvalidateCurrentSessionAsync();
                return;
            }

            var enrollment = await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IEnrollmentV2Repository>()
                .GetLastUsedEnrollmentAsync();

            var username = enrollment?.AuthenticationResultUsername;

            // The username comes from the first non-null of these: the enrollment's recorded Azure
            // username, the HiX credential username, then the application user name, and finally
            // an empty string.
            username = username ?? HixCredentials?.Username ?? ApplicationInfo.CurrentUserName ?? string.Empty;

            await ServiceLocator.Default.GetService<IAzureAuthenticationService>()
                .InvalidateCurrentSessionAsync(username);

            // Base invalidation runs only after the Azure session for that username has been
            // cleared.
            await base.InvalidateCurrentSessionAsync();
        }
    }
}
