/*
 * Holds the state and commands shared by authentication screens and keeps them in step with the
 * device's persisted enrollments. The constructor subscribes to enrollment-switch messages, builds
 * the commands and starts loading the current enrollment without awaiting it, so CurrentEnrollment
 * and the enrollment-derived properties stay unset until that load finishes. The load is repeated
 * after returning from the enrollment settings view and whenever a switch is persisted. Log-on
 * delegates to the subclass's StartLogOnAsync inside a tracing scope and activity indicator, and a
 * commit sets a flag that disables further log-on.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Messages;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;
using ZenreNor.MacAllan;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Authentication.ViewModels
{
    public abstract class BaseAuthenticationViewModel<TAuthenticationMethod> : AuthenticationViewModel<TAuthenticationMethod>
        where TAuthenticationMethod : AuthenticationMethod
    {
        private string _username;
        private bool _errorMessageVisibility;
        private bool _possibleIssuesVisibility;
        private ICommand _issuesCommand;

        /// <summary>
        /// Set only by SetCurrentEnrollmentAsync; subclasses read it when starting log-on, and it
        /// may still be null before the first load completes.
        /// </summary>
        protected Enrollment.Publics.Models.Enrollment CurrentEnrollment;
        /// <summary>
        /// Becomes true in CommitAsync and is never reset here; LogOnCommand's can-execute check
        /// reads it.
        /// </summary>
        protected bool _isCommitted;

        protected abstract Task StartLogOnAsync();

        public BaseAuthenticationViewModel()
        {
            MessagingService.Subscribe<EnrollmentSwitchPersistedMessage>(this, HandleEnrollmentSwitchPersisted);

            NavigateToCurrentEnrollmentsCommand = new AsyncCommand(async obj =>
            {
                // ContinueWith runs the reload when the settings action finishes, whether it
                // completed, faulted or was cancelled.
                await ActionLink.ExecuteAsync<bool>("Enrollment/ShowEnrollmentSettings")
                                        .ContinueWith(_ => OnReturningFromEnrollmentsView());
            });

            AboutCommand = new AsyncCommand(async _ =>
            {
                await ActionLink.ExecuteAsync("App/ShowAboutViewModel");
            });

            LogOnCommand = new AsyncCommand(async _ =>
            {
                // The tracer scope is disposed after the awaited log-on, including its activity
                // indicator, completes or throws.
                using (ShellTracer.Start("Authentication"))
                {
                    await StartLogOnAsync().WithActivityIndicatorAsync(this);
                }
            }, _ => !_isCommitted);

            HiXConnectionIssuesCommand = new AsyncCommand(async _ =>
            {
                await ActionLink.ExecuteAsync("Authentication/ShowHiXConnectionIssuesViewModel");
            });

            LoginIssuesCommand = new AsyncCommand(async _ =>
            {
                await ActionLink.ExecuteAsync("Authentication/ShowLoginIssuesViewModel");
            });

            NavigateToSwitchEnrollmentViewCommand = new AsyncCommand(async _ =>
            {
                await ActionLink.ExecuteAsync("Enrollment/ShowSwitchEnrollmentView");
            }, _ => CanSwitchEnrollment);

            SetCurrentEnrollmentAsync();
        }

        protected virtual Task OnReturningFromEnrollmentsView()
        {
            return SetCurrentEnrollmentAsync().WithActivityIndicatorAsync(this);
        }

        public string Username
        {
            get => _username;
            // Invalidating LogOnCommand lets bound controls re-query its can-execute state; the
            // cast throws InvalidCastException if LogOnCommand has been replaced by an ICommand
            // that is not a Command.
            set => SetProperty(ref _username, value, obj =>
            {
                ((Command)LogOnCommand).InvalidateCanExecute();
            });
        }

        public string AuthenticationReasonText
        {
            // Read from the authentication service on each get; nothing in this class raises
            // change notification for it or for IsSessionInvalidationVisibile.
            get => ServiceLocator.Default.GetService<IAuthenticationService>().AuthenticationReason;
        }

        public bool IsSessionInvalidationVisibile
        {
            get
            {
                return !string.IsNullOrEmpty(ServiceLocator.Default.GetService<IAuthenticationService>().AuthenticationReason);
            }
        }

        private string _errorMessageText = string.Empty;
        public string ErrorMessageText
        {
            get => _errorMessageText;
            set => SetProperty(ref _errorMessageText, value);
        }

        /// <summary>
        /// Both panels are always shown and hidden together.
        /// </summary>
        protected void ShowErrorMessage()
        {
            ErrorMessageVisibility = true;
            PossibleIssuesVisibility = true;
        }

        protected void HideErrorMessage()
        {
            ErrorMessageVisibility = false;
            PossibleIssuesVisibility = false;
        }

        public bool ErrorMessageVisibility
        {
            get => _errorMessageVisibility;
            set => SetProperty(ref _errorMessageVisibility, value);
        }

        public bool PossibleIssuesVisibility
        {
            get => _possibleIssuesVisibility;
            set => SetProperty(ref _possibleIssuesVisibility, value);
        }

        private string _possibleIssuesText = string.Empty;
        public string PossibleIssuesText
        {
            get => _possibleIssuesText;
            set => SetProperty(ref _possibleIssuesText, value);
        }

        public ICommand IssuesCommand
        {
            get => _issuesCommand;
            set => SetProperty(ref _issuesCommand, value);
        }

        public ICommand AboutCommand { get; protected set; }

        public ICommand LogOnCommand { get; protected set; }

        public ICommand NavigateToCurrentEnrollmentsCommand { get; protected set; }

        public ICommand HiXConnectionIssuesCommand { get; protected set; }

        public ICommand LoginIssuesCommand { get; protected set; }

        public ICommand NavigateToSwitchEnrollmentViewCommand { get; protected set; }

        private IEnrollmentV2Repository EnrollmentV2Repository => RepositoryService.GetRepository<IEnrollmentV2Repository>();

        public bool CanSwitchEnrollment { get; private set; }

        public string UserDisplayName { get; private set; }

        public string EnvironmentName { get; private set; }

        public bool ShowEnvironmentDescription { get; private set; }

        public string HealthcareInstitutionDescription { get; private set; }

        public bool IsDeviceEnrollment { get; private set; }

        public bool IsAzureEnrollment { get; private set; }

        /// <summary>
        /// Throws rather than returning false, so the true result carries no information and
        /// callers use the method only as a guard.
        /// </summary>
        protected bool CheckEnrollment(Enrollment.Publics.Models.Enrollment enrollment)
        {
            if (enrollment == null)
            {
                throw new System.InvalidOperationException("CurrentEnrollment was null while trying to log in");
            }

            return true;
        }

        private void NavigateToIntroductionView()
        {
            // Pushes the introduction view modally on the UI thread; the view is resolved through
            // IViewService and paired with a new IntroductionViewModel.
            ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(async () =>
            {
                await NavigationService.PushModalWithNavigationAsync(new Core.Mvvm.ViewViewModelPair(() => ServiceLocator.Default.GetService<IViewService>().GetView<Publics.Views.IIntroductionView>(), () => new IntroductionViewModel()));
            });
        }

        private async Task SetCurrentEnrollmentAsync()
        {
            var enrollments = await EnrollmentV2Repository.GetActivePersistedEnrollmentsAsync();
            var enrollmentCount = enrollments?.Count() ?? 0;

            // A null or empty enrollment list sends the user to the introduction view and leaves
            // every enrollment-derived property unchanged.
            if (enrollmentCount < 1)
            {
                NavigateToIntroductionView();
                return;
            }

            CurrentEnrollment = await RepositoryService
                        .GetRepository<IEnrollmentV2Repository>()
                        .GetLastUsedEnrollmentAsync();

            // Edge case: LastSelectedEnrollment may not exist anymore, set first enrollment
            if (CurrentEnrollment == null || !(enrollments?.Any(enrollment => enrollment.Id == CurrentEnrollment?.Id && enrollment.ProviderId == CurrentEnrollment?.ProviderId) ?? false))
            {
                // A remembered enrollment must match an active one on both its Id and ProviderId
                // pair. For example, with active enrollments (1, p) and (2, p) and a remembered
                // (3, p), the first active one, (1, p), becomes current and is persisted as last
                // used.
                CurrentEnrollment = enrollments.FirstOrDefault();
                EnrollmentV2Repository.PersistLastUsedEnrollment(CurrentEnrollment);
            }

            IsDeviceEnrollment = CurrentEnrollment is IDeviceEnrollment;
            IsAzureEnrollment = await EnrollmentV2Repository.HasAzureEnrollmentsAsync();

            // ShowEnvironmentDescription depends only on the current enrollment's environment
            // count, while switching is also enabled by having several enrollments. One enrollment
            // with two environments gives true for both; two enrollments with one environment each
            // gives false and true.
            ShowEnvironmentDescription = CurrentEnrollment.Configuration.Environments.Count > 1;
            CanSwitchEnrollment = enrollmentCount > 1 || ShowEnvironmentDescription;

            // Set the display of properties according to the enrollment
            if (CurrentEnrollment == null)
            {
                UserDisplayName = string.Empty;
                EnvironmentName = string.Empty;
                HealthcareInstitutionDescription = string.Empty;
                Username = string.Empty;
            }
            else
            {
                // A device enrollment clears any typed user name; for other enrollments Username
                // keeps its value.
                if (IsDeviceEnrollment)
                {
                    Username = string.Empty;
                }

                UserDisplayName = CurrentEnrollment.CalculatedUserDescription;
                EnvironmentName = CurrentEnrollment.Configuration.CurrentEnvironment.Environment.Description;
                HealthcareInstitutionDescription = CurrentEnrollment.CalculatedHealthcareInstitutionDescription;
            }

            // These properties have plain private setters, so bindings learn of the new values
            // only through these explicit notifications; Username needs none because its setter
            // uses SetProperty.
            RaisePropertyChanged(nameof(EnvironmentName));
            RaisePropertyChanged(nameof(HealthcareInstitutionDescription));
            RaisePropertyChanged(nameof(UserDisplayName));
            RaisePropertyChanged(nameof(ShowEnvironmentDescription));
            RaisePropertyChanged(nameof(CanSwitchEnrollment));
            RaisePropertyChanged(nameof(IsDeviceEnrollment));
            RaisePropertyChanged(nameof(IsAzureEnrollment));
        }

        protected override Task CommitAsync(CommitViewModelEventArgs e)
        {
            // Set before the base commit so that LogOnCommand's can-execute returns false from
            // then on.
            _isCommitted = true;

            return base.CommitAsync(e);
        }

        private void HandleEnrollmentSwitchPersisted(object sender)
        {
            // Runs unawaited from the message handler; each persisted switch triggers a fresh load
            // of the enrollment list and the last-used enrollment.
            SetCurrentEnrollmentAsync().WithActivityIndicatorAsync(this);
        }

        protected override void Dispose()
        {
            // Unsubscribing here drops the handler registered in the constructor, so a disposed
            // view model stops reloading on enrollment switches.
            MessagingService.Unsubscribe<EnrollmentSwitchPersistedMessage>(this);
            MessagingService.Unsubscribe<AuthenticationCompleteMessage>(this);
            base.Dispose();
        }
    }
}
