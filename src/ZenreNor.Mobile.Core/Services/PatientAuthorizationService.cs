/*
 * Tracks which patient is selected, whether the user is authorized for that patient, and performs
 * the authorization. SetPatientAsync handles one patient switch at a time through a one-slot
 * semaphore: it clears the previous state, authorizes the new patient, and only on success stores
 * the patient, marks it authorized and subscribes to the log-off message. Authorization first
 * tries to get a patient security token. If that fails, it asks the authorization repository
 * whether the patient may be selected, then shows an alert, a toast or an emergency-access dialog.
 * The string-based overloads make the same decision without UI and return the status with the
 * result.
 */
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Patient.Contracts;
using ZenreNor.MacAllan;

using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services
{
    /// <summary>
    ///     Implementation of <see cref="IPatientAuthorizationService" /> that uses the ports repository.
    /// </summary>
    public class PatientAuthorizationService : IPatientAuthorizationService
    {
        /// <summary>
        /// The semaphore lets only one SetPatientAsync run at a time and is released on every exit
        /// of its try block: success, the false return and exceptions.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);
        private IPatientInfo _patient;
        private bool _isAuthorized;

        /// <inheritdoc />
        public event AsyncEventHandler<ObjectChangedEventArgs<IPatientInfo>> PatientChanged;

        /// <inheritdoc />
        public event AsyncEventHandler<AuthorizationChangedEventArgs> IsAuthorizedChanged;

        /// <inheritdoc />
        public IPatientInfo Patient
        {
            get => _patient;
            private set
            {
                _patient = value;
                // Every assignment, including the null set by ClearAuthorizationAsync, is mirrored
                // into ApplicationServices and raises PatientChanged, even when the value is
                // unchanged.
                ApplicationServices.Instance.CurrentPatientDossier = _patient;
                PatientChanged?.Invoke(this, new ObjectChangedEventArgs<IPatientInfo>(_patient));
            }
        }

        /// <inheritdoc />
        public bool IsAuthorized => _isAuthorized;

        private IHasCommunicationService HasCommunicationService =>
            ServiceLocator.Default.GetService<IHasCommunicationService>();

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

        private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        private INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        private void SetIsAuthorized(bool value, ServiceCallContext context)
        {
            // Events fire only on a real change, so when the flag is already false,
            // ClearAuthorizationAsync raises no IsAuthorizedChanged.
            if (_isAuthorized == value)
            {
                return;
            }

            _isAuthorized = value;
            IsAuthorizedChanged?.Invoke(this, new AuthorizationChangedEventArgs(_isAuthorized, context));
        }

        /// <inheritdoc />
        public async Task<bool> SetPatientAsync(IPatientInfo patient, CancellationToken cancellationToken, ServiceCallContext context)
        {
            // Selecting the same patient again skips the semaphore and reauthorization and reports
            // the current flag. A null current patient never matches, so a first selection always
            // proceeds.
            if (Patient?.Equals(patient) == true)
            {
                // Patient already set
                return IsAuthorized;
            }

            // Process setting the new patient as single operation
            await _semaphore.WaitAsync(cancellationToken);
            try
            {

            // First clear all previous registrations
            await ClearAuthorizationAsync();

            // Now authorize the new patient
            var isNewPatientAuthorized = await AuthorizeForPatientAsync(patient, context);
            // A cancellation that arrives after authorization succeeded still rolls back, so a
            // cancelled switch leaves no patient set.
            if (!isNewPatientAuthorized || cancellationToken.IsCancellationRequested)
            {
                await ClearAuthorizationAsync();
                _semaphore.Release();
                return false;
            }

            Patient = patient;

            // The subscription is made only after a successful switch, so logging off clears the
            // patient and the flag. ClearAuthorizationAsync, which runs at the start of each
            // switch, removes it again.
            MessagingService.Subscribe<UserLoggingOffMessage>(this, async msg => await ClearAuthorizationAsync());

            SetIsAuthorized(true, context);
            _semaphore.Release();
            return IsAuthorized;
            }
            catch
            {
                _semaphore.Release();
                throw;
            }
        }

        /// <inheritdoc />
        public Task ClearAuthorizationAsync()
        {
            // The flag is reset before the patient is cleared, so IsAuthorizedChanged is raised
            // while Patient still holds the previous value.
            SetIsAuthorized(false, null);
            Patient = null;

            MessagingService.Unsubscribe<UserLoggingOffMessage>(this);
            return Task.FromResult(0);
        }

        /// <summary>
        /// Returns null whenever the answer is unusable: a retrieval status other than
        /// DataRetrieved, or a connection or invalid-operation exception. A supplied context
        /// replaces the caller's default one, and other exceptions propagate.
        /// </summary>
        private async Task<CanSelectPatientStatus?> GetPatientSelectionStatusAsync(string patientNumber, ServiceCallContext context = null)
        {
            CanSelectPatientStatus? result = null;
            try
            {
                var canSelectPatientServiceCaller = RepositoryService.GetRepository<IAuthorizationRepository>()
                    .CanSelectPatientServiceCaller(patientNumber);
                if (context != null)
                {
                    canSelectPatientServiceCaller.Context = context;
                }

                result = (CanSelectPatientStatus)await canSelectPatientServiceCaller.ExecuteAsync();
                if (canSelectPatientServiceCaller.RetrievalStatus != DataRetrievalStatus.DataRetrieved)
                {
                    return null;
                }
            }
            catch (Exception e) when (e is HttpConnectionProviderException || e is InvalidOperationException)
            {
                return null;
            }

            return result;
        }

        /// <inheritdoc />
        public async Task<bool> AuthorizeForPatientAsync(IPatientInfo patientInfo, ServiceCallContext context)
        {
            // If App is working without network connection we are done and we can work offline with this patient
            if (context is null && ApplicationInfo.AppIsWorkingOffline)
            {
                return true;
            }

            // Getting a token up front means the patient is already accessible, so no selection
            // check or UI is needed.
            var isAuthorized = await HasCommunicationService.GetPatientSecurityTokenAsync(patientInfo.PatientNumber);
            if (isAuthorized)
            {
                return isAuthorized;
            }

            var patientSelectionStatus = await GetPatientSelectionStatusAsync(patientInfo.PatientNumber, context);

            // With no usable status, the user gets an informational toast and the result stays
            // false.
            if (patientSelectionStatus is null)
            {
                await NavigationService.ShowToastAsync(
                    ResourceService.GetResource("Application", "PatientAuthorizationError_Label"), true, ToastDuration.Short,
                    ToastType.Info);
                return isAuthorized;
            }

            // Only the emergency and local cases can make the result true. AccessAllowed and the
            // denial cases return the false token result, and the denial cases first show an
            // alert.
            switch (patientSelectionStatus.Value)
            {
                case CanSelectPatientStatus.AccessAllowed:
                    break;
                case CanSelectPatientStatus.AccessNotAllowed:
                    await NavigationService.DisplayAlertAsync(
                        ResourceService.GetResource("Application", "Patient_Title"),
                        ResourceService.GetResource("Application", "NoAcces_Label"));
                    break;

                case CanSelectPatientStatus.EmergencyAccessRequired:
                    // The emergency view is resolved through an action link and shown modally, and
                    // its boolean result becomes the authorization outcome.
                    var modalPair = await ActionLink.ExecuteAsync<IViewViewModelPair>("Patient/GetEmergencySelectionView", patientInfo);
                    isAuthorized = await NavigationService.PushModalWithNavigationAsync<bool>(modalPair, false);
                    break;

                case CanSelectPatientStatus.PatientDeceased:
                    await NavigationService.DisplayAlertAsync(
                        ResourceService.GetResource("Application", "Patient_Title"),
                        ResourceService.GetResource("Application", "Deceased_Label"));
                    break;

                case CanSelectPatientStatus.PatientLocal:
                    isAuthorized = await HasCommunicationService.GetPatientSecurityTokenAsync(patientInfo.PatientNumber);
                    break;

                default:
                    // A status value with no case here throws an exception instead of being
                    // treated as a denial.
                    throw new InvalidOperationException();
            }
            return isAuthorized;
        }

        /// <inheritdoc />
        public async Task<IPatientAuthorizationResult> AuthorizeForPatientAsync(string patientNumber,
            ServiceCallContext context)
        {
            if (string.IsNullOrEmpty(patientNumber))
            {
                // An empty number yields not-authorized with status AccessAllowed, and the
                // repository is not contacted.
                return new PatientAuthorizationResult(false, CanSelectPatientStatus.AccessAllowed);
            }

            var patientSelectionStatus =
                    await this.GetPatientSelectionStatusAsync(patientNumber, context);

            if (patientSelectionStatus is null)
            {
                // A null status means the check itself failed, which is different from a definite
                // denial.
                return new PatientAuthorizationResult(false, null);
            }

            return await this.AuthorizeForPatientAsync(patientNumber, patientSelectionStatus.Value);
        }

        /// <inheritdoc />
        public async Task<IPatientAuthorizationResult> AuthorizeForPatientAsync(string patientNumber, CanSelectPatientStatus patientStatus)
        {
            // This overload shows no UI. Emergency access is requested directly with the reason
            // text from resources, and any status other than local or emergency returns false with
            // that status passed through.
            bool isAuthorized = false;
            switch (patientStatus)
            {
                case CanSelectPatientStatus.PatientLocal:
                    isAuthorized =
                        await HasCommunicationService.GetPatientSecurityTokenAsync(patientNumber);
                    break;
                case CanSelectPatientStatus.EmergencyAccessRequired:
                    isAuthorized =
                        await HasCommunicationService.GetEmergencyPatientSecurityTokenAsync(
                            patientNumber,
                            ResourceService.GetResource("Patient", "SelectPatientByNumber_EmergencyReason"));
                    break;
            }

            return new PatientAuthorizationResult(isAuthorized, patientStatus);
        }
    }
}
