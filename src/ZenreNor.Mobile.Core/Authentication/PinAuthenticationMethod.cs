/*
 * Pincode authentication: when no pin hash is stored it shows a registration screen, otherwise it
 * shows a resume screen where the user enters the pin. The pin is hashed by the encryption service
 * and saved as base64 under "PinStorageKey", in the secure storage scope picked by the
 * constructor's scope type. A separate remaining-tries counter is saved only once the environment
 * and user fields are known. Two messaging subscriptions set RequiresAuthentication and the
 * device-enrollment allowance. AuthenticateAsync reads both and resets RequiresAuthentication to
 * true in a finally block, so a skip granted by a message covers one call only.
 */
namespace ZenreNor.Mobile.Core.Authentication
{
    using ZenreNor.Mobile.Core.Constants;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Models;
    using ZenreNor.Mobile.Core.Mvvm;
    using ZenreNor.Mobile.Core.Services.Interface;
    using ZenreNor.Mobile.Core.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;

    /// <summary>
    /// Provides an implementation of pincode based authentication.
    /// </summary>
    public class PinAuthenticationMethod : AuthenticationMethod, IDisposable
    {
        /// <summary>
        /// Invoked once per registration; the produced pair's ViewModel must implement
        /// IAuthenticationViewModel, because RegisterAsync casts it and gives it this instance.
        /// </summary>
        private readonly Func<IViewViewModelPair> _registerGenerator;
        /// <summary>
        /// Invoked once per resume, with the same IAuthenticationViewModel cast and hand-off as the
        /// register factory.
        /// </summary>
        private readonly Func<IViewViewModelPair> _resumeGenerator;

        /// <summary>
        /// Overwritten by both StorePinAsync and VerifyPinAsync before hashing, so after a failed
        /// verification it holds the wrong pin.
        /// </summary>
        private PinCredentials _pin;
        /// <summary>
        /// Filled by RestoreEnvironment and cleared by InvalidateCurrentSessionAsync; while the
        /// user name or either environment field is null, StoreTriesLeftAsync saves nothing.
        /// </summary>
        private string _userName;
        private string _userId;
        private string _environmentId;
        private string _environmentName;
        /// <summary>
        /// True after a HiX authentication completed message and false after log-off; while false,
        /// a device-enrollment user id is refused the resume screen.
        /// </summary>
        private bool _allowPinAuthenticationForDeviceEnrollment;
        /// <summary>
        /// Static, so it is built lazily once and shared by every instance.
        /// </summary>
        private static HashSet<string> _deviceEnrollmentIds;

        /// <summary>
        /// Matches one digit followed by zero or more copies of it through the backreference, e.g.
        /// "1111" or "7", but not "1121".
        /// </summary>
        private const string SameNumberRegex = "^(\\d)\\1*$";

        /// <summary>
        /// Resolved from the service locator on every access, not cached.
        /// </summary>
        private IEncryptionService EncryptionService => ServiceLocator.Default.GetService<IEncryptionService>();
        private IAuthenticationService AuthenticationService => ServiceLocator.Default.GetService<IAuthenticationService>();

        /// <summary>
        /// Gets or sets the number of tries left for this user.
        /// </summary>
        /// <remarks>When null we should first retrieve this value from SecureStorage.</remarks>
        public int? TriesLeft { get; private set; }

        /// <summary>
        /// Gets or sets the maximum amount of tries to enter the pincode.
        /// </summary>
        protected int MaxTries { get; set; } = 3;

        /// <inheritdoc/>
        public bool RequiresAuthentication { get; set; } = true;

        /// <inheritdoc/>
        public bool CanLogOff { get; set; } = true;

        /// <summary>
        /// Gets the navigation service.
        /// </summary>
        protected INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();
        private ISecureStorageService SecureStorageService => ServiceLocator.Default.GetService<ISecureStorageService>();

        /// <summary>
        /// Returns an additional sentence to be added to the confirmation alert for resetting the pincode.
        /// </summary>
        /// <returns></returns>
        public virtual string GetAdditionalResetPincodeConfirmation() => string.Empty;

        /// <summary>
        /// Chooses the scope in which the pin hash is saved, loaded and deleted.
        /// </summary>
        private readonly StorageScopeType _storageScopeType;

        /// <summary>
        /// Instantiates a new <see cref="PinAuthenticationMethod"/>.
        /// </summary>
        /// <param name="registerGenerator"></param>
        /// <param name="resumeGenerator"></param>
        /// <param name="storageScopeType"></param>
        public PinAuthenticationMethod(Func<IViewViewModelPair> registerGenerator, Func<IViewViewModelPair> resumeGenerator, StorageScopeType storageScopeType)
        {
            _registerGenerator = registerGenerator;
            _resumeGenerator = resumeGenerator;
            _storageScopeType = storageScopeType;

            // The base class's MessagingService may be null, in which case no subscription is
            // made.
            MessagingService?.Subscribe<HiXAuthenticationCompletedMessage>(this, msg =>
            {
                HiXAuthenticationCompleted();
            });

            MessagingService?.Subscribe<UserLoggedOffMessage>(this, msg =>
            {
                UserLoggedOff();
            });
        }

        /// <summary>
        /// Maps the scope type to the matching StorageScope factory; any other enum value throws
        /// InvalidOperationException.
        /// </summary>
        private StorageScope CreateStorageScope()
        {
            switch (_storageScopeType)
            {
                case StorageScopeType.App:
                    return StorageScope.CreateForApp();
                case StorageScopeType.Environment:
                    return StorageScope.CreateForEnvironment();
                case StorageScopeType.User:
                    return StorageScope.CreateForUser();
                case StorageScopeType.RightsUser:
                    return StorageScope.CreateForRightsUser();
                default:
                    throw new InvalidOperationException();
            }
        }

        private void HiXAuthenticationCompleted()
        {
            // The next AuthenticateAsync then registers a pin if none exists, or returns true
            // without a pin prompt.
            RequiresAuthentication = false;
            _allowPinAuthenticationForDeviceEnrollment = true;
        }

        private void UserLoggedOff()
        {
            _allowPinAuthenticationForDeviceEnrollment = false;
        }

        /// <summary>
        /// Returns whether or not a pincode is already known.
        /// </summary>
        /// <returns></returns>
        protected async Task<bool> IsRegisteredAsync()
        {
            // LoadHashedPinAsync returns null for a missing entry, an empty hash, or any load
            // failure, so all three count as not registered.
            return (await LoadHashedPinAsync()) != null;
        }

        /// <summary>
        /// Resets the current pincode.
        /// </summary>
        /// <returns></returns>
        protected internal virtual async Task ResetPincodeAsync()
        {
            // Tries are reset first; they are saved only if the identity fields are already filled
            // at this point.
            await ResetTriesLeftAsync();

            // The fields may have been cleared by a session invalidation, so they are refilled
            // before the delete.
            if (_environmentId == null || _environmentName == null)
            {
                RestoreEnvironment();
            }
            // After ConfigureAwait(false) the rest of the method may continue off the calling
            // thread.
            await SecureStorageService.DeleteItemAsync("PinStorageKey", CreateStorageScope()).ConfigureAwait(false);
            await AuthenticationService.InvalidateCurrentSessionAsync();
        }

        /// <inheritdoc/>
        public override async Task InvalidateCurrentSessionAsync()
        {
            // The name, user and environment fields are cleared whether or not the session was
            // authenticated.
            if (AuthenticationService.IsAuthenticated) //A known authenticated state, so that we don't block tries accidentally in a state where we shouldn't know the tries count
            {
                await ResetTriesLeftAsync();
            }

            _userName = null;
            _userId = null;
            _environmentId = null;
            _environmentName = null;
        }

        /// <summary>
        /// Stores the pincode in secure storage.
        /// </summary>
        /// <param name="pin"></param>
        /// <returns></returns>
        public async Task<bool> StorePinAsync(string pin)
        {
            if (pin == null)
            {
                throw new ArgumentNullException(nameof(pin));
            }

            // Kept before the hash is saved, so it is set even if the save throws.
            _pin = new PinCredentials(pin);

            var hashedPin = EncryptionService.HashString(pin);
            // The hash bytes are saved as base64 inside a Pincode; LoadHashedPinAsync reverses
            // this.
            await SecureStorageService.SaveItemAsync("PinStorageKey", new Pincode(Convert.ToBase64String(hashedPin)), CreateStorageScope()).ConfigureAwait(false);

            // Always true; a failed save shows up as an exception.
            return true;
        }

        /// <summary>
        /// Verifies if the specificed pin matches the previously inserted pincode.
        /// </summary>
        /// <param name="pin"></param>
        /// <returns>True if the pin is correct</returns>
        public async Task<bool> VerifyPinAsync(string pin)
        {
            if (pin == null)
            {
                throw new ArgumentNullException(nameof(pin));
            }

            _pin = new PinCredentials(pin);
            var hashedPin = EncryptionService.HashString(pin);
            // Null when nothing is stored or the load failed.
            var secureHashedPin = await LoadHashedPinAsync();
            var isPinCorrect = hashedPin.SequenceEqual(secureHashedPin);

            // Example with MaxTries 3: TriesLeft 3 and a wrong pin gives 2; a correct pin restores
            // 3. If TriesLeft is still null, null minus one stays null.
            TriesLeft = !isPinCorrect ? TriesLeft - 1 : MaxTries;

            await StoreTriesLeftAsync();

            return isPinCorrect;
        }

        /// <summary>
        /// Attempts to load the user provided pincode as ciphertext.
        /// </summary>
        /// <returns></returns>
        public async Task<byte[]> LoadHashedPinAsync()
        {
            try
            {
                // Fills the identity fields before the read.
                RestoreEnvironment();

                var base64 = (await SecureStorageService.GetItemAsync<Pincode>("PinStorageKey", CreateStorageScope()).ConfigureAwait(false))?.HashedPin;

                return !string.IsNullOrEmpty(base64) ? Convert.FromBase64String(base64) : null;
            }
            catch (Exception e)
            {
                // Any failure is logged as a warning and turned into null.
                LogService.LogWarning($"An exception occured while trying to load the hashed pin: {e.Message}");

                return null;
            }
        }

        private void RestoreEnvironment()
        {
            SelectedEnvironment selectedEnvironment = ServiceLocator.Default.GetService<IEnrollmentService>().SelectedEnvironment;
            // With no selected environment both environment fields become null.
            _environmentName = selectedEnvironment?.Name;
            _environmentId = selectedEnvironment?.Id;

            // The user fields are overwritten only when a current user name exists; otherwise
            // earlier values remain.
            if (!string.IsNullOrEmpty(ApplicationInfo.CurrentUserName))
            {
                _userName = ApplicationInfo.CurrentUserName;
                _userId = ApplicationInfo.CurrentUserId;
            }
        }

        /// <summary>
        /// Checks whether the <paramref name="pin"/> is sufficiently complex.
        /// </summary>
        /// <param name="pin"></param>
        /// <returns></returns>
        public PinResult CheckPinComplexity(string pin)
        {
            // Only digit sameness and order are checked here; length results are not produced.
            // Examples: "1111" and "1234" are too simple, "1357" succeeds.
            if(Regex.IsMatch(pin, SameNumberRegex) || IsInOrder(pin))
            {
                return PinResult.TooSimple;
            }

            return PinResult.Succes;
        }

        /// <summary>
        /// Each digit is compared with the first digit plus or minus its distance from the start,
        /// and the first direction that matches locks out the other. Trace "4321": 4-1=3, 4-2=2,
        /// 4-3=1, so true. Trace "1243": 1+1=2, then 1+2=3 is not 4 and decrease is locked, so
        /// false. No wrap-around, so "8901" is false. A single-digit pin returns true.
        /// </summary>
        private bool IsInOrder(string pin)
        {
            var checkIncrease = true;
            var checkDecrease = true;

            // GetNumericValue returns -1 for a non-digit character.
            var prevNumber = char.GetNumericValue(pin[0]);

            for (int i = 1; i < pin.Length; i++)
            {
                var currentNumber = char.GetNumericValue(pin[i]);
                if (checkIncrease && prevNumber + i == currentNumber)
                {
                    checkDecrease = false;
                }
                else if (checkDecrease && prevNumber - i == currentNumber)
                {
                    checkIncrease = false;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the message correlated with <paramref name="result"/>.
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public string GetPinMessage(PinResult result)
        {
            // All messages come from the "Authentication" resource group; Failure and any unlisted
            // value get "PinNotAvailable".
            var resources = ServiceLocator.Default.GetService<IResourceService>();

            switch (result)
            {
                case PinResult.TooShort:
                    return resources.GetResource("Authentication", "PinTooShort");
                case PinResult.Succes:
                    return resources.GetResource("Authentication", "PinOk");
                case PinResult.TooLong:
                    return resources.GetResource("Authentication", "PinTooLong");
                case PinResult.TooSimple:
                    return resources.GetResource("Authentication", "PinTooSimple");
                case PinResult.NoMatch:
                    return resources.GetResource("Authentication", "PinNotMatching");
                default:
                    return resources.GetResource("Authentication", "PinNotAvailable");
            }
        }

        /// <summary>
        /// Registration is shown only after RequiresAuthentication was cleared by the HiX
        /// completion message; otherwise the result is false. The finally restores the flag even
        /// when registration throws.
        /// </summary>
        protected async Task<bool> PerformRegistration()
        {
            try
            {
                if (RequiresAuthentication)
                {
                    return false;
                }
                return await RegisterAsync();
            }
            finally
            {
                RequiresAuthentication = true;
            }
        }

        /// <inheritdoc/>
        public override async Task<bool> AuthenticateAsync()
        {
            try
            {
                // Without a stored pin the call goes to the registration path.
                if (!await IsRegisteredAsync())
                {
                    return await PerformRegistration();
                }

                if (RequiresAuthentication)
                {
                    // A device-enrollment user id gets false here unless the HiX completion
                    // allowance is set.
                    if (!_allowPinAuthenticationForDeviceEnrollment && IsCurrentUserIdForADeviceEnrollment())
                    {
                        return false;
                    }

                    return await ResumeAsync();
                }

                // Reached only when the HiX completion message cleared the flag and a pin exists.
                return true;
            }
            finally
            {
                // Runs on every exit, including exceptions, so the next call demands the pin
                // again.
                RequiresAuthentication = true;
            }
        }

        private async Task<bool> RegisterAsync()
        {
            // The method instance is handed to the view model so the screen can reach it.
            IViewViewModelPair pair = _registerGenerator();
            ((IAuthenticationViewModel)pair.ViewModel).AuthenticationMethod = this;

            try
            {
                // The pushed page's bool result is returned; any exception becomes false.
                return await NavigationService.SetRootPageWithNavigation<bool>(pair);
            }
            catch
            {
                return false;
            }
        }

        private async Task<bool> ResumeAsync()
        {
            // Loads the stored count before the screen is created, so the screen sees the current
            // TriesLeft.
            await GetStoredTriesLeftAsync();
            IViewViewModelPair pair = _resumeGenerator();
            ((IAuthenticationViewModel)pair.ViewModel).AuthenticationMethod = this;

            try
            {
                // An authenticated session gets the pin screen as a modal on top; otherwise it
                // replaces the root page.
                if (AuthenticationService.IsAuthenticated)
                {
                    return await NavigationService.PushModalWithNavigationAsync<bool>(pair);
                }

                if (!AuthenticationService.IsAuthenticated)
                {
                    return await NavigationService.SetRootPageWithNavigation<bool>(pair);
                }
            }
            catch (Exception e)
            {
                // A navigation failure is logged as a notice, and the method falls through to
                // false.
                LogService.LogNotice($"Failed to resume {e.Message}");
            }

            return false;
        }

        /// <inheritdoc/>
        protected override void Dispose()
        {
            // Removes the log-off subscription, then lets the base class finish disposal.
            MessagingService?.Unsubscribe<UserLoggedOffMessage>(this);
            base.Dispose();
        }

        private Task StoreTriesLeftAsync()
        {
            // Without the user name and both environment values nothing is saved, and a completed
            // task is returned.
            if (_environmentName == null || _environmentId == null || _userName == null)
            {
                return Task.CompletedTask;
            }

            // The scope is built from environment name, environment id, user name and scope type;
            // the user id is not part of it.
            return SecureStorageService.SaveItemAsync("PinTriesLeftStorageKey", new TriesLeft(TriesLeft),
                new StorageScope(_environmentName, _environmentId, _userName, _storageScopeType));
        }

        private async Task GetStoredTriesLeftAsync()
        {
            // Read through the user scope factory rather than the explicit scope used when saving.
            TriesLeft triesLeft = await SecureStorageService.GetItemAsync<TriesLeft>("PinTriesLeftStorageKey", StorageScope.CreateForUser()).ConfigureAwait(false);
            // A missing entry or a null value resets the count to MaxTries and stores that value.
            if (triesLeft == null || triesLeft.Value == null)
            {
                await ResetTriesLeftAsync();
            }
            else
            {
                TriesLeft = triesLeft.Value;
            }
        }

        private async Task ResetTriesLeftAsync()
        {
            TriesLeft = MaxTries;
            await StoreTriesLeftAsync();
        }

        private bool IsCurrentUserIdForADeviceEnrollment()
        {
            // The set is filled on first use with the current device-enrollment id and its two
            // earlier NL and EN values.
            if (_deviceEnrollmentIds == null)
            {
                _deviceEnrollmentIds = new HashSet<string> {
                    EnrollmentConstants.DeviceEnrollmentUserId,
                    EnrollmentConstants.DeviceEnrollmentUserIdOldValueNL,
                    EnrollmentConstants.DeviceEnrollmentUserIdOldValueEN
                };
            }

            // A null _userId is not in the set, so it yields false.
            return _deviceEnrollmentIds.Contains(_userId);
        }
    }
}
