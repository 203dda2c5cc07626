/*
 * Drives Azure-based log-on. A log-on attempt first requires a current enrollment, then checks for
 * cellular or Wi-Fi connectivity, and only when connected hands the authentication method and
 * enrollment to the Azure authentication repository. The returned state is mapped to a message:
 * success commits the view model, while every other state shows the error and possible-issues
 * panels, with a toast for a requested popup or a lost connection. Commit yields true, discard
 * yields false, and discarding is refused.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models.Authentication;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Azure.AuthenticationMethods;
using ZenreNor.Mobile.Modules.Authentication.Constants;
using ZenreNor.Mobile.Modules.Authentication.Helpers;
using ZenreNor.Mobile.Modules.Authentication.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Authentication.Resources;
using ZenreNor.Mobile.Modules.Authentication.Services;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Authentication.ViewModels
{
    internal sealed class AzureAuthenticationViewModel : AuthenticationWithLogOnGroupViewModel<AzureAuthenticationMethod>
    {
        public string ApplicationTitle { get; private set; }

        private IAzureAuthenticationRepository AzureAuthenticationRepository => RepositoryService.GetRepository<IAzureAuthenticationRepository>();

        private IConnectivityService _connectivityService = ServiceLocator.Default.GetOptionalService<IConnectivityService>();

        internal AzureAuthenticationViewModel()
            : base()
        {
            ApplicationTitle = ApplicationInfo.ApplicationTitle;
        }

        protected override async Task StartLogOnAsync()
        {
            // Throws InvalidOperationException when no enrollment has been loaded yet, for
            // instance if the base constructor's enrollment lookup has not finished.
            CheckEnrollment(CurrentEnrollment);

            // Without connectivity only the toast is shown; the repository is never called and the
            // error panels keep their current state.
            if (!_connectivityService.HasCellularOrWifiConnectivity())
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource(AuthenticationConstants.Resource.Group, nameof(Resources.Authentication.NoConnection)), toastDuration: ToastDuration.Long).ConfigureAwait(false);
            }
            else
            {
                await ExecuteAuthenticationAsync(CurrentEnrollment);
            }
        }

        public async Task ExecuteAuthenticationAsync(Enrollment.Publics.Models.Enrollment enrollment)
        {
            // Clearing the panels first means a stale error from an earlier attempt is not shown
            // while this attempt runs or after it succeeds.
            HideErrorMessage();
            var applicationAuthenticationState = await AzureAuthenticationRepository.ExecuteAuthenticationAsync(AuthenticationMethod, enrollment);
            await ActOnResultAsync(applicationAuthenticationState);
        }

        private async Task ActOnResultAsync(IAuthenticationState result)
        {
            if (result == null)
            {
                // A null state leaves the panels hidden and sets no message.
                return;
            }

            var authenticationStateResult = result.AuthenticationState;
            // The message is set for every non-null state, success included.
            ErrorMessageText = AzureAuthenticationStateHelper.GetAuthenticationStatusMessage(authenticationStateResult);

            if (authenticationStateResult == AuthenticationStateResult.Success)
            {
                await CommitResultAsync();
            }
            else
            {
                if (authenticationStateResult == AuthenticationStateResult.MessagePopupRequested)
                {
                    await NavigationService.ShowToastAsync(ErrorMessageText, toastDuration: ToastDuration.Long).ConfigureAwait(false);
                }
                else if (authenticationStateResult == AuthenticationStateResult.NoConnection)
                {
                    await NavigationService.ShowToastAsync(ResourceService.GetResource(AuthenticationConstants.Resource.Group, nameof(Resources.Authentication.NoConnection)), toastDuration: ToastDuration.Long).ConfigureAwait(false);
                }

                // Runs for each non-success state, whether or not a toast was shown before it.
                ShowErrorMessage();
            }
        }

        public override bool CanDiscard() => false;

        protected sealed override object DetermineCommitResult()
        {
            return true;
        }

        protected override object DetermineDiscardResult()
        {
            return false;
        }
    }
}
