using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.Mobile.Modules.Authentication.Constants;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Authentication.ViewModels
{
    /// <summary>
    /// ViewModel for the Pin authentication view
    /// </summary>
    public class PinAuthenticationRegisterViewModel : AuthenticationViewModel<PinAuthenticationMethod>
    {
        /// <summary>
        /// Holds the digits typed in the current step; cleared after each step so the next entry
        /// starts empty.
        /// </summary>
        private string _pin;
        private string _title;
        private string _errorMessage;
        private string _description;
        /// <summary>
        /// First entry kept for the confirmation step; null or empty means the flow is on step one
        /// of two.
        /// </summary>
        private string _previousPin;

        public EventHandler FocusHandler;

        /// <summary>
        /// The set pin
        /// </summary>
        public string Pin
        {
            get => _pin;

            set
            {
                _pin = value;
                RaisePropertyChanged(nameof(Pin));
                // The command's CanExecute reads the pin length, so it must be re-evaluated on
                // every change.
                RegisterCommand.InvalidateCanExecute();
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
        /// Errormessage in case the pins did not match
        /// </summary>
        public string ErrorMessage
        {
            get => _errorMessage;

            set
            {
                _errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }

        /// <summary>
        /// Text description of the input field
        /// </summary>
        public string Description
        {
            get => _description;

            set
            {
                _description = value;
                RaisePropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// Method which is used to check if the curren length of the pin
        /// is valid. Pin length must be five digits.
        /// </summary>
        /// <returns></returns>
        public bool HasValidPinLength()
        {
            // A null pin counts as not valid, so the command may ask whether it can run before
            // any digit is typed.
            return _pin?.Length == 5;
        }

        /// <summary>
        /// Command for registration validation
        /// </summary>
        public Command RegisterCommand { get; }

        private IColorSchemeService _colorService = ServiceLocator.Default.GetOptionalService<IColorSchemeService>();

        /// <summary>
        /// Constructor
        /// </summary>
        public PinAuthenticationRegisterViewModel()
        {
            _colorService.SetCachedColorScheme();
            IsUserAuthenticationRequired = false;
            // The two numbers fill the step placeholders, here step 1 of 2.
            Title = string.Format(ResourceService.GetResource(AuthenticationConstants.Resource.Group, "PinRegisterTitle"), 1, 2);
            Description = ResourceService.GetResource(AuthenticationConstants.Resource.Group, "PinRegister");
            RegisterCommand = new AsyncCommand(obj => RegisterAsync().WithActivityIndicatorAsync(this), obj => HasValidPinLength());
        }

        /// <summary>
        /// Determines if the user is allowed to leave this screen without commit
        /// </summary>
        /// <returns>False</returns>
        public override bool CanDiscard()
        {
            return false;
        }

        /// <summary>
        /// Determine if the authentication process should return true to the parent view model.
        /// </summary>
        /// <returns>
        /// True
        /// </returns>
        protected override object DetermineCommitResult() => true;

        /// <summary>
        /// Determine if the authentication process should return true or false to the parent view model.
        /// </summary>
        /// <returns>
        /// False
        /// </returns>
        protected override object DetermineDiscardResult() => false;

        /// <summary>
        /// Two-step flow: the first call checks complexity and keeps the pin, the second compares
        /// it and stores it on a match; a mismatch starts over at step one.
        /// </summary>
        private async Task<bool> RegisterAsync()
        {
            var result = false;

            if (string.IsNullOrEmpty(_previousPin))
            {
                if (AuthenticationMethod.CheckPinComplexity(_pin) == PinResult.TooSimple)
                {
                    // Cleared here and again below; both raise change notifications, and the
                    // second one is what also covers the accepted case.
                    Pin = string.Empty;

                    ErrorMessage = ResourceService.GetResource(AuthenticationConstants.Resource.Group, AuthenticationConstants.Resource.Pincode.TooSimple);
                }
                else
                {
                    ErrorMessage = string.Empty;
                    // Taken before the pin is cleared below, otherwise the confirmation would be
                    // compared against an empty string.
                    _previousPin = Pin;
                    // True means the first step passed, not that a pin has been stored yet.
                    result = true;

                    Title = string.Format(ResourceService.GetResource(AuthenticationConstants.Resource.Group, "PinRegisterTitle"), 2, 2);
                    Description = ResourceService.GetResource(AuthenticationConstants.Resource.Group, "PinConfirm");
                }

                Pin = string.Empty;
            }
            else if (_previousPin == Pin)
            {
                result = true;
                await AuthenticationMethod.StorePinAsync(Pin);
                // Runs after the pin is stored, so a failing lookup here leaves the pin saved
                // while the screen stays uncommitted.
                await RetrieveMutationUser();

                await CommitResultAsync();
            }
            else if (_previousPin != Pin)
            {
                ErrorMessage = ResourceService.GetResource(AuthenticationConstants.Resource.Group, AuthenticationConstants.Resource.Pincode.NotMatching);
                // Dropping the first entry forces the user to choose the pin again rather than
                // retry only the confirmation.
                _previousPin = null;

                Title = string.Format(ResourceService.GetResource(AuthenticationConstants.Resource.Group, "PinRegisterTitle"), 1, 2);
                Description = ResourceService.GetResource(AuthenticationConstants.Resource.Group, "PinRegister");

                Pin = string.Empty;
            }

            // Raised on every path so the view can return focus to the entry field after it has
            // been cleared.
            FocusHandler?.Invoke(this, EventArgs.Empty);
            return result;
        }

        private async Task RetrieveMutationUser()
        {
            var enrollment = await RepositoryService.GetRepository<IEnrollmentV2Repository>().GetLastUsedEnrollmentAsync();

            // The mutation user is only looked up and persisted for device enrollments.
            if (enrollment is IDeviceEnrollment)
            {
                var mutationUser = (await RepositoryService.GetRepository<IHiXAuthenticationRepository>().GetMutationUserServiceCaller().ExecuteAsync()).Result;

                // Stored under "mutationUser", the key the resume screen reads back.
                PersistencyService.PersistForCurrentUser(new PersistedWrapper(mutationUser.UserDescription, "mutationUser"));
            }
        }
    }
}
