/*
 * Drives sign-in for the app. StartAuthentication checks enrollments, combines one primary method
 * (Azure when any Azure enrollment exists, otherwise username/password) with a biometric/PIN
 * method, registers the combination and then either authenticates or invalidates the session. The
 * subscription made in the constructor runs the post-login step for each
 * AuthenticationCompleteMessage. That step builds the user scope and, when offline, checks local
 * sessions, asking through dialogs before removing corrupt or other sessions. It then selects
 * context filter roles, logs the logon and opens the start page. Services are fetched from the
 * service locator on every property access rather than held in fields.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Exceptions;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Azure.AuthenticationMethods;
using ZenreNor.Mobile.Modules.Authentication.Constants;
using ZenreNor.Mobile.Modules.Authentication.Extensions;
using ZenreNor.Mobile.Modules.Authentication.Publics.Views;
using ZenreNor.Mobile.Modules.Authentication.Services;
using ZenreNor.Mobile.Modules.Authentication.ViewModels;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Authentication.Controllers
{
    [DisableConfig]
    internal partial class AuthenticationController : ActionController
    {
        /// <summary>
        /// Each access calls the locator again; SessionService and EncryptionService use
        /// GetOptionalService and may be null.
        /// </summary>
        private IAuthenticationService AuthenticationService => ServiceLocator.Default.GetService<IAuthenticationService>();
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();
        private ISessionService? SessionService => ServiceLocator.Default.GetOptionalService<ISessionService>();
        private IEncryptionService? EncryptionService => ServiceLocator.Default.GetOptionalService<IEncryptionService>();
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
        private INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();
        private IViewService ViewService => ServiceLocator.Default.GetService<IViewService>();

        public AuthenticationController()
        {
            // The message payload is ignored, so every AuthenticationCompleteMessage received runs
            // the whole post-login sequence again.
            ServiceLocator.Default.GetService<IMessagingService>().Subscribe<AuthenticationCompleteMessage>(this, async _ => await OnAuthenticationCompletedAsync(), null);
        }

        private async Task OnAuthenticationCompletedAsync()
        {
            // Both the current user name and the selected environment must be known; if either is
            // null the handler throws before any session check or navigation.
            var username = ApplicationInfo.CurrentUserName ?? throw new ArgumentNullException("username");
            var environmentId = ServiceLocator.Default.GetService<IEnrollmentService>().SelectedEnvironment?.Id ?? throw new ArgumentNullException("environmentId");
            var user = new UserScope(username, environmentId);
            // The local session check only happens offline; if it returns false the current
            // session is invalidated and the start page is never shown.
            if (ApplicationInfo.AppIsWorkingOffline && await CanStartSessionForUserAsync(user) == false)
            {
                await AuthenticationService.InvalidateCurrentSessionAsync();
                return;
            }

            // Set ContextFilter
            var contextFilterService = ServiceLocator.Default.GetService<IContextFilterService>();
            // Role selection is awaited before the logon is logged and before navigation, so it
            // completes before the start page opens.
            if (ApplicationInfo.ContextFiltersEnabled)
            {
                await contextFilterService.SelectContextFilterRolesIfAvailableAsync();
            }

            if (!ApplicationInfo.MultiEnvironmentMode)
            {
                // FireAndForget means navigation does not wait for the logon logging; nothing is
                // logged here in multi-environment mode.
                ServiceLocator.Default.GetService<ILogOnLoggingService>().LogSuccessfulLogOn().FireAndForget();
            }

            await ActionLink.ExecuteAsync("App/ShowStartPage");
        }

        public ViewResult GetHiXConnectionIssuesView()
        {
            return new ViewResult<IHiXConnectionIssuesView>(() => new HiXConnectionIssuesViewModel());
        }

        public ViewResult GetLoginIssuesView()
        {
            return new ViewResult<ILoginIssuesView>(() => new LoginIssuesViewModel());
        }

        public async Task<VoidActionResult> StartAuthentication(bool shouldInvalidateCurrentSession = false)
        {
            // If there is no enrollment, setup up the introduction view
            var enrollmentRepository = RepositoryService.GetRepository<IEnrollmentV2Repository>();
            await enrollmentRepository.SetupHealthCheckEnrollmentsAsync();
            var hasEnrollments = await enrollmentRepository.HasEnrollmentsAsync();
            // With no enrollments the introduction page becomes the root page and no
            // authentication method is registered or run.
            if (!hasEnrollments)
            {
                await NavigationService.SetRootPageWithNavigation(GetIntroductionViewModelPair());
                return new VoidActionResult();
            }

            AuthenticationMethod authenticationMethod;
            // If there are any Azure enrollments configured, add the OpenId authentication method
            var anyAzureEnrollments = await enrollmentRepository.HasAzureEnrollmentsAsync();
            // A single Azure enrollment is enough: for example one Azure and three non-Azure
            // enrollments still select AzureAuthenticationMethod, and the two primary methods are
            // never registered together.
            if (anyAzureEnrollments)
            {
                authenticationMethod = new AzureAuthenticationMethod(GetAzureViewViewModelPair);
            }
            else
            {
                // Otherwise, add the basic username/password authentication method.
                authenticationMethod = new HiXAuthenticationMethod(GetLogOnViewModelPair);
            }

            var compositeMethod = new CompositeAuthenticationMethod();
            compositeMethod.RegisterMethod(authenticationMethod);

            // The PIN register and resume views come from action links to this controller's
            // methods, found by name through nameof; PIN data is kept in user storage scope.
            compositeMethod.RegisterMethod(new BioPinAuthenticationMethod(
                ActionLinkFactory.Create(ActionUri.Create<AuthenticationController>(nameof(GetPinRegisterViewViewModelPair))).Execute<IViewViewModelPair>,
                ActionLinkFactory.Create(ActionUri.Create<AuthenticationController>(nameof(GetPinResumeViewViewModelPair))).Execute<IViewViewModelPair>, StorageScopeType.User));

            // Registration happens on every call, after the enrollment checks, so the methods
            // reflect the enrollments present at that moment.
            AuthenticationService.RegisterAuthenticationMethod(compositeMethod);

            // Callers pass true to rebuild the method registration but end the current session
            // instead of starting a login.
            if (shouldInvalidateCurrentSession)
            {
                await AuthenticationService.InvalidateCurrentSessionAsync();
            }
            else
            {
                await AuthenticationService.AuthenticateAsync();
            }

            return new VoidActionResult();
        }

        public ShowViewResult ShowHiXConnectionIssuesViewModel()
        {
            return new ShowViewResult($"{Name}/GetHiXConnectionIssuesView");
        }

        public ShowViewResult ShowLoginIssuesViewModel()
        {
            return new ShowViewResult($"{Name}/GetLoginIssuesView");
        }

        /// <summary>
        /// Returns true when an offline session may start: this user already has an active session,
        /// no sessions are active, or the user confirms removing the others. A
        /// SessionCorruptedException leads to an offer to delete the corrupt session.
        /// </summary>
        private async Task<bool> CanStartSessionForUserAsync(IUserScope user)
        {
            try
            {
                if (await SessionService!.HasActiveSessionForUserAsync().WithActivityIndicatorAsync())
                {
                    return true;
                }
            }
            catch (SessionCorruptedException ex)
            {
                var logService = ServiceLocator.Default.GetService<ILogService>();
                // Whether removal is allowed comes from a repository call; when it is not, only an
                // informational alert is shown and false is returned.
                var canRemove = await RepositoryService.GetRepository<ISessionRepository>().CanRemoveSessionServiceCaller().ExecuteAsync().WithActivityIndicatorAsync();
                if (!canRemove)
                {
                    await NavigationService.DisplayAlertAsync(
                        ResourceService.GetResource(AuthenticationConstants.Resource.Group, "ActiveSessionTitle"),
                        ResourceService.GetResource(AuthenticationConstants.Resource.Group, "ActiveSessionMessage"));
                    return false;
                }

                var title = ResourceService.GetResource(AuthenticationConstants.Resource.Group, "RemoveCorruptSessionTitle");
                var message = ResourceService.GetResource(AuthenticationConstants.Resource.Group, "RemoveCorruptSession");
                var removeSession = await ShowChoiceDialogAsync(title, message);

                // After the corrupt session is deleted the method calls itself to run every check
                // again; each further pass only continues if the user again chooses Continue.
                if (removeSession)
                {
                    await SessionService!.DeleteSessionAsync(ex.Session);
                    logService.LogNotice("User removed corrupt session");
                    return await CanStartSessionForUserAsync(user);
                }
                return false;
            }

            // No active session of any user means nothing blocks the new one.
            if (!await SessionService!.HasActiveSessionsAsync().WithActivityIndicatorAsync())
            {
                return true;
            }

            var canRemoveSession = await RepositoryService.GetRepository<ISessionRepository>().CanRemoveSessionServiceCaller().ExecuteAsync().WithActivityIndicatorAsync();
            if (canRemoveSession)
            {
                var activeSessions = await SessionService!.GetActiveSessionsAsync().WithActivityIndicatorAsync();
                // Only the first active session's download timestamp is used, and it is formatted
                // into the dialog text below.
                var downloadTimestamp = activeSessions.FirstOrDefault()?.DownloadTimestamp;

                // This should never happen because the ISessionService should have thrown a SessionCorrupted exception.
                // We check for this anyway to cover all bases.
                if (downloadTimestamp == null)
                {
                    return true;
                }

                string title;
                string message;
                // Pending cache uploads select the "DeleteSession" wording, otherwise the
                // "ReplaceSession" wording; both embed the timestamp through string.Format.
                var hasCacheUploads = await ServiceLocator.Default.GetService<ICacheService>().Upload.HasUploads().WithActivityIndicatorAsync();
                if (hasCacheUploads)
                {
                    title = ResourceService.GetResource(AuthenticationConstants.Resource.Group, "DeleteSessionTitle");
                    message = string.Format(ResourceService.GetResource(AuthenticationConstants.Resource.Group, "DeleteSession"), downloadTimestamp);
                }
                else
                {
                    title = ResourceService.GetResource(AuthenticationConstants.Resource.Group, "ReplaceSessionTitle");
                    message = string.Format(ResourceService.GetResource(AuthenticationConstants.Resource.Group, "ReplaceSession"), downloadTimestamp);
                }

                var deleteSession = await ShowChoiceDialogAsync(title, message);

                // True only when the user chose Continue and the deletion of the other sessions
                // reports success; a declined dialog or failed deletion falls through to false.
                if (deleteSession && await SessionService.DeleteAllOtherActiveSessionsAsync(ApplicationInfo.CurrentUserName!))
                {
                    return true;
                }
            }
            else
            {
                // Removal not allowed: the user is only told a session is active, and false is
                // returned.
                await NavigationService.DisplayAlertAsync(
                    ResourceService.GetResource(AuthenticationConstants.Resource.Group, "ActiveSessionTitle"),
                    ResourceService.GetResource(AuthenticationConstants.Resource.Group, "ActiveSessionMessage"));
            }

            return false;
        }

        /// <summary>
        /// Resolves to true when the user taps the Continue button and false for Cancel, using the
        /// shared "Commands" resource texts.
        /// </summary>
        private Task<bool> ShowChoiceDialogAsync(string alertTitle, string alertMessage)
        {
            var continueText = ResourceService.GetResource("Commands", "ContinueCommand");
            var cancelText = ResourceService.GetResource("Commands", "CancelCommand");

            return NavigationService.DisplayAlertAsync(alertTitle, alertMessage, continueText, cancelText);
        }
    }
}
