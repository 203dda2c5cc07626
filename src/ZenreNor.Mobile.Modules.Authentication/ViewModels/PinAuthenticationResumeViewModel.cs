using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Authentication.Messages;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.Mobile.Modules.Authentication.Constants;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.Authentication.ViewModels
{
    /// <summary>
    /// Authentication view model for pin authentications when a user resumes the hixapp.
    /// </summary>
    public class PinAuthenticationResumeViewModel : AuthenticationViewModel<PinAuthenticationMethod>
    {
        private string _pin;
        private string _title;
        /// <summary>
        /// Set only by a verified pin; both the commit and the discard results report it.
        /// </summary>
        private bool _isAuthenticated;
        private string _mutationUser;
        private bool _isPinEntryFocusDisallowed;

        /// <summary>
        /// Fetch the given pin by the user.
        /// </summary>
        public string Pin
        {
            get => _pin;

            set
            {
                _pin = value;
                RaisePropertyChanged(nameof(Pin));
            }
        }

        /// <summary>
        /// Title for work flow
        /// </summary>
        public string Title
        {
            get => _title;

            set
            {
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Command to validate the pin
        /// </summary>
        public ICommand ValidateCommand { get; }

        /// <summary>
        /// Command to switch current the user
        /// </summary>
        public ICommand SwitchUserCommand { get; }

        /// <summary>
        /// Command for pincode resetting
        /// </summary>
        public ICommand ResetPincode { get; }

        /// <summary>
        /// Fetch if we are resuming the viewmodel.
        /// </summary>
        public bool IsResume { get => true; }

        private IColorSchemeService _colorService = ServiceLocator.Default.GetOptionalService<IColorSchemeService>();

        public PinAuthenticationResumeViewModel()
        {
            _colorService.SetCachedColorScheme();
            IsUserAuthenticationRequired = false;

            // Unlike the register screen, this command has no length check, so a pin of any length
            // is sent for verification.
            ValidateCommand = new AsyncCommand(obj => ResumeAsync().WithActivityIndicatorAsync(this));
            ResetPincode = new AsyncCommand(async obj => await ResetPincodeConfirmationAsync());
            SwitchUserCommand = new AsyncCommand(obj => ServiceLocator.Default.GetService<IAuthenticationService>().InvalidateCurrentSessionAsync());

            _title = ResourceService.GetResource(AuthenticationConstants.Resource.Group, AuthenticationConstants.Resource.Pincode.Enter);

            // A biometric unlock raised elsewhere closes this screen without any pin entry.
            ServiceLocator.Default.GetService<IMessagingService>()
                          .Subscribe<BioPinAuthenticationResumedMessage>(this, async _ => await OnBioPinAuthenticationResumed());
        }

        protected override async Task InitializeDataAsync()
        {
            var enrollment = await RepositoryService.GetRepository<IEnrollmentV2Repository>().GetLastUsedEnrollmentAsync();

            // Left null for other enrollment kinds, matching the register screen, which only
            // persists it for device enrollments.
            if (enrollment is IDeviceEnrollment)
                MutationUser = PersistencyService.GetObjectForCurrentUser<PersistedWrapper, string>("mutationUser");
        }

        /// <summary>
        /// The name of the mutation user in case of mixed mutation, null otherwise
        /// </summary>
        public string MutationUser
        {
            get => _mutationUser;

            private set
            {
                _mutationUser = value;
                RaisePropertyChanged(nameof(MutationUser));
            }
        }

        /// <summary>
        /// Determines if the pin is valid or not.
        /// </summary>
        /// <returns>True when the pin is valid, false otherwise</returns>
        protected override object DetermineCommitResult() => _isAuthenticated;

        /// <summary>
        /// Determines if the pin is valid or not.
        /// </summary>
        /// <returns>True when the pin is valid, false otherwise</returns>
        protected override object DetermineDiscardResult() => _isAuthenticated;

        /// <summary>
        /// Determines if the user is allowed to leave this screen without commit.
        /// </summary>
        /// <returns>Returns false if the user can't discard.</returns>
        public override bool CanDiscard() => false;

        private async Task ResetPincodeAsync()
        {
            await AuthenticationMethod.ResetPincodeAsync();
        }

        private async Task ResetPincodeConfirmationAsync()
        {
            // Keeps the pin field from taking focus while the dialog is shown; the finally block
            // releases it even if the dialog throws.
            IsPinEntryFocusDisallowed = true;

            bool confirmed;
            try
            {
                confirmed = await NavigationService.DisplayAlertAsync(
                    ResourceService.GetResource(AuthenticationConstants.Resource.Group, "PinResetDialogTitle"),
                    AuthenticationMethod.GetAdditionalResetPincodeConfirmation() +
                        ResourceService.GetResource(AuthenticationConstants.Resource.Group, "PinResetDialogConfirmation"),
                    ResourceService.GetResource(AuthenticationConstants.Resource.Group, "PinResetDialogOkButton"),
                    ResourceService.GetResource(AuthenticationConstants.Resource.Group, "PinResetDialogCancelButton"));
            }
            finally
            {
                IsPinEntryFocusDisallowed = false;
            }

            if (confirmed)
            {
                await ResetPincodeAsync();
            }
        }

        /// <summary>
        /// This path never sets _isAuthenticated, so the commit result here is whatever it already
        /// held.
        /// </summary>
        private async Task OnBioPinAuthenticationResumed()
        {
            // Focus stays blocked while the screen closes so the keyboard does not reopen.
            IsPinEntryFocusDisallowed = true;
            await CommitAndCloseAsync();
            IsPinEntryFocusDisallowed = false;
        }

        /// <summary>
        /// Determines if the pinEntry field is focusable or not. Setting this ensures that the pinEntry is unfocused.
        /// </summary>
        public bool IsPinEntryFocusDisallowed
        {
            get => _isPinEntryFocusDisallowed;

            set
            {
                _isPinEntryFocusDisallowed = value;
                RaisePropertyChanged(nameof(IsPinEntryFocusDisallowed));
            }
        }

        private async Task<bool> ResumeAsync()
        {
            var isVerified = await AuthenticationMethod.VerifyPinAsync(Pin);

            if (isVerified)
            {
                _isAuthenticated = isVerified;
                await CommitAndCloseAsync();
            }
            else
            {
                // With no tries left the pin is reset instead of letting the user try again.
                if (AuthenticationMethod.TriesLeft == 0)
                {
                    await ResetPincodeAsync();
                }
                else
                {
                    Title = ResourceService.GetResource(AuthenticationConstants.Resource.Group, "PinNotMatching");
                    // Cleared only when tries remain; on a reset the entered pin is left as it
                    // was.
                    Pin = string.Empty;
                }
            }

            return isVerified;
        }
    }
}
