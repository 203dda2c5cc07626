/*
 * Drives the patient selection screen, which lists recently used patients and lets the user search
 * by patient number, typed or scanned, and optionally by service number. Initialization reads
 * format and permission flags through the patient repository, prepares the barcode device and then
 * loads data. Every search path sets SearchCriteria and calls RetrieveDataAsync. The data provider
 * wraps the MRU caller, and CreateGroupedPatientAsync turns each result into groups: search hits,
 * a not-found message, then recent patients. Subscriptions taken in the constructor and in
 * initialization are removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Extensions.Unsafe;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Patient.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.Patient.Publics.ViewModels;
using ZenreNor.PlatformServices.Patient.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.MacAllan;
using PatientMruModelGroup = ZenreNor.Mobile.Modules.Patient.Models.PatientMruModelGroup;

namespace ZenreNor.Mobile.Modules.Patient.ViewModels {
    public class SelectPatientByMruViewModel : PatientSelectionViewModel, ISupportsDataProvider, IScanViewModel, IViewAppearingAware {
        public ICommand SearchForPatientsCommand { get; protected set; }
        public ICommand ScanCodeCommand { get; protected set; }
        public BarcodeDeviceHandler DeviceHandler { get; }

        /// <summary>
        /// The setter raises a change notification so that bindings to the camera option update.
        /// </summary>
        bool _canSearchPatientWithCamera;

        public bool CanSearchPatientWithCamera {
            get { return _canSearchPatientWithCamera; }

            private set {
                _canSearchPatientWithCamera = value;
                RaisePropertyChanged(nameof(CanSearchPatientWithCamera));
            }
        }

        /// <summary>
        /// This is set only when the search bar is enabled during initialization. Otherwise it
        /// stays false and CreateGroupedPatientAsync skips the service number search.
        /// </summary>
        bool _canSearchBSN;

        public SelectPatientByMruViewModel() {
            IsGrouped = true;
            ScanCodeCommand = new Command(async obj => await DoScanPatientNumber());
            DeviceHandler = new BarcodeDeviceHandler();

            MessagingService.Subscribe<UserLoggedOffMessage>(this, msg => UserLoggedOff());
        }

        private void UserLoggedOff() {
            // Clears the flag that NavigateToPatient sets offline, so it does not carry over to
            // the next user.
            ApplicationInfo.IsHomecareMRUPatientSelection = false;
        }

        protected override async Task InitializeDataAsync() {
            // This subscription is paired with the removal in Dispose. Without that removal, the
            // service would keep a reference to this view model.
            ServiceLocator.Default.GetService<IPatientAuthorizationService>().IsAuthorizedChanged += OnAuthorizedChanged;
            var isPatientNumberTypeFormatNumeric = RepositoryService.GetRepository<IPatientRepository>().IsPatientNumberTypeFormatNumericServiceCaller();
            // When the format check is unavailable, the search bar defaults to numeric. Only an
            // available check that returns false gives a non-numeric bar.
            IsNumericSearchBar = await isPatientNumberTypeFormatNumeric.IsAvailableAsync() ? await isPatientNumberTypeFormatNumeric.ExecuteAsync() : true;

            // Runs on a live context. A false answer leaves the camera, barcode reader,
            // placeholder and service number search all unset.
            var canSearchPatientAuthorization = await (await RepositoryService.GetRepository<IPatientRepository>().CanSearchPatientsServiceCaller().SetLiveContextAsync()).ExecuteAsync();
            IsSearchBarEnabled = canSearchPatientAuthorization;
            if (IsSearchBarEnabled) {
                CanSearchPatientWithCamera = DeviceHandler.AllowCamera;
                await DeviceHandler.InitializeDeviceHandler();
                SetReadResultForBarcodeDevice();
                var canSearchBSN = await (await RepositoryService.GetRepository<IPatientRepository>().CanSearchPatientsByServiceNumberServiceCaller().SetLiveContextAsync()).ExecuteAsync();
                _canSearchBSN = canSearchBSN;
                // The placeholder mentions the service number only when that search is allowed.
                SearchTextPlaceholder = _canSearchBSN ? ResourceService.GetResource("Patient", "SearchPatient_PlaceholderBSNAndPatientNumber") : ResourceService.GetResource("Patient", "SearchPatient_Placeholder");
            }
            // Data loads only after all flags are set, because CreateGroupedPatientAsync reads
            // _canSearchBSN.
            await RetrieveDataAsync().WithActivityIndicatorAsync(this);
        }

        /// <summary>
        /// Refreshes only when the new state is authorized and a patient is set. Clearing
        /// SearchCriteria makes the refresh show recent patients without any search groups.
        /// </summary>
        private async Task OnAuthorizedChanged(object sender, ObjectChangedEventArgs<bool> e) {
            var isAuthorized = e.CurrentObject;
            var patient = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;
            if (isAuthorized && patient != null) {
                SearchCriteria = string.Empty;
                await RetrieveDataAsync().WithActivityIndicatorAsync(this);
            }
        }

        protected override void Dispose() {
            base.Dispose();
            DeviceHandler?.Dispose();
            ServiceLocator.Default.GetService<IPatientAuthorizationService>().IsAuthorizedChanged -= OnAuthorizedChanged;
            MessagingService.Unsubscribe<UserLoggedOffMessage>(this);
        }

        /// <summary>
        /// If the scan result is not successful, the criteria and the list stay unchanged.
        /// </summary>
        private async Task DoScanPatientNumber() {
            var barcodeResult = await ActionLink.ExecuteAsync<ScannedBarcodeResult>("Barcode/GetBarcodeScanResult", ResourceService.GetResource("Patient", "ScanPatientNumber_Title"), ResourceService.GetResource("Patient", "ScanCommand"));
            if (barcodeResult.IsSucceeded) {
                SearchCriteria = barcodeResult.Result.Data;
                await RetrieveDataAsync().WithActivityIndicatorAsync(this);
            }
        }

        public void SetReadResultForBarcodeDevice() {
            ((DeviceHandler.BarcodeService as IBarcodeReadResult)).OnReadResult(async (s, e) => {
                // Reads that fail, or that arrive while the view is inactive, do not start a
                // search.
                if (!e.ScannedBarcodesResult.IsSucceeded || !IsActive) return;
                // Only the first scanned code is used. A null result list gives empty criteria,
                // which leads to recent patients only.
                var data = e.ScannedBarcodesResult.ResultList?.FirstOrDefault().Data;
                SearchCriteria = data != null ? data.Trim() : string.Empty;
                // Errors during the refresh are caught and logged instead of leaving the read
                // callback.
                try {
                    await RetrieveDataAsync().WithActivityIndicatorAsync(this);
                } catch (Exception exception) {
                    LogService.LogException(exception);
                }
            });
        }

        /// <summary>
        /// Pairs an authorization outcome with the caller for the matching patients, so the
        /// grouping code can read both the status and the data.
        /// </summary>
        class AuthorizeResult {
            public readonly IPatientAuthorizationResult PatientAuthorizationResult;
            public readonly IServiceCaller<IEnumerable<IPatientObject>> ServiceCaller;

            public AuthorizeResult(IPatientAuthorizationResult patientAuthorizationResult, IServiceCaller<IEnumerable<IPatientObject>> serviceCaller) {
                PatientAuthorizationResult = patientAuthorizationResult;
                ServiceCaller = serviceCaller;
            }
        }

        /// <summary>
        /// Authorizes the search text on a new live context and executes the by-number caller only
        /// when authorization succeeds. The caller is returned either way, and its DataSource is
        /// inspected even when it was not executed.
        /// </summary>
        private async Task<AuthorizeResult> AuthorizeAsync(string searchCriteria) {
            var serviceContext = await ServiceCallerContextExtensions.CreateLiveContextAsync();
            var patientAuthorizationResult = await ServiceLocator.Default.GetService<IPatientAuthorizationService>().AuthorizeForPatientAsync(searchCriteria, serviceContext);
            var serviceCaller = RepositoryService.GetRepository<IPatientRepository>().PatientsByNumberServiceCaller(searchCriteria);
            if (patientAuthorizationResult.IsAuthorized) {
                SetCallingContext(serviceCaller);
                await serviceCaller.ExecuteAsync();
            }

            return new AuthorizeResult(patientAuthorizationResult, serviceCaller);
        }

        public Task<DataProvider> RetrieveDataProviderAsync() { 
            // Each MRU result passes through CreateGroupedPatientAsync while the activity
            // indicator is shown.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(RepositoryService.GetRepository<IPatientMruRepository>().PatientsByMruServiceCaller(), obj => CreateGroupedPatientAsync(obj).WithActivityIndicatorAsync(this)));
        }
        
        private async Task<object> CreateGroupedPatientAsync(object dataSource) {
            var groupedPatientList = new ObservableCollection<PatientMruModelGroup>();

            if (!string.IsNullOrEmpty(SearchCriteria)) {
                // Holds one status per lookup: one entry when service number search is off, two
                // when it is on. The not-found branch below depends on that count.
                var canSelectPatientStatusList = new List<CanSelectPatientStatus?>(capacity: 2);
                var patientNumberResult = await AuthorizeAsync(SearchCriteria);
                canSelectPatientStatusList.Add(patientNumberResult.PatientAuthorizationResult.CanSelectPatientStatus);
                if (patientNumberResult.ServiceCaller.DataSource.Any()) {
                    groupedPatientList.Add(new PatientMruModelGroup(string.Format(ResourceService.GetResource("Patient", "SearchResult_Title_PatientNumber")), patientNumberResult.ServiceCaller.DataSource));
                }

                if (_canSearchBSN) {
                    var serviceNumberPatientNumberResult = await RepositoryService.GetRepository<IPatientRepository>().SearchPatientsByServiceNumberServiceCaller(SearchCriteria).ExecuteAsync();
                    // Only the first object id from the service number search is authorized, and
                    // it goes through the by-number lookup. With no result, null is passed on.
                    var patientByServiceNumberResult = await AuthorizeAsync(serviceNumberPatientNumberResult.Result?.ObjectIds.FirstOrDefault());
                    canSelectPatientStatusList.Add(patientByServiceNumberResult.PatientAuthorizationResult.CanSelectPatientStatus);
                    if (patientByServiceNumberResult.ServiceCaller.DataSource.Any()) {
                        groupedPatientList.Add(new PatientMruModelGroup(string.Format(ResourceService.GetResource("Patient", "SearchResult_Title_ServiceNumber")), patientByServiceNumberResult.ServiceCaller.DataSource));
                    }
                }

                // An empty search adds a single empty group whose title explains why. Example:
                // with service number search on, a NonAuthorized number lookup plus any other
                // status from the service number lookup gives the PatientSearchFailed title. If
                // both are NonAuthorized, the number-and-service-number title is used.
                if (groupedPatientList.Count == 0) {
                    if (canSelectPatientStatusList.Count == 1 && canSelectPatientStatusList[0] == CanSelectPatientStatus.NonAuthorized) {
                        groupedPatientList.Add(new PatientMruModelGroup(string.Format(ResourceService.GetResource("Patient", "NoPatientFound_Title"), SearchCriteria), new List<IObjectModel>()));
                    }
                    else if (canSelectPatientStatusList.Count == 2 && canSelectPatientStatusList[0] == CanSelectPatientStatus.NonAuthorized && canSelectPatientStatusList[1] == CanSelectPatientStatus.NonAuthorized) {
                        groupedPatientList.Add(new PatientMruModelGroup(string.Format(ResourceService.GetResource("Patient", "NoPatientFoundNumberAndBSN_Title"), SearchCriteria), new List<IObjectModel>()));
                    }
                    else {
                        groupedPatientList.Add(new PatientMruModelGroup(string.Format(ResourceService.GetResource("Patient", "PatientSearchFailed"), SearchCriteria), new List<IObjectModel>()));
                    }
                }
            }

            // Recent patients are added last, and only when the data is a non-empty patient info
            // sequence. Any other data source adds nothing.
            if (dataSource is IEnumerable<IPatientInfo> && ((IEnumerable<IPatientInfo>)dataSource).Any()) {
                groupedPatientList.Add(new PatientMruModelGroup(string.Format(ResourceService.GetResource("Patient", "RecentPatients_Title")), (IEnumerable<IPatientInfo>)dataSource));
            }
            return groupedPatientList;
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders() {
            yield return this;
        }

        /// <summary>
        /// Offline, this marks an MRU selection and opens the patient's default page on a live
        /// patient context. Online, it defers to the base navigation.
        /// </summary>
        protected override async Task NavigateToPatient(IPatientInfo patient) {
            if (ApplicationInfo.AppIsWorkingOffline) {
                ApplicationInfo.IsHomecareMRUPatientSelection = true;
                var liveContext = await ServiceCallerContextExtensions.CreateLivePatientContextAsync(patient.PatientNumber);
                await ApplicationService.ShowAuthorizedPageAsync(patient, await ApplicationService.GetDefaultPageAsync(patient), liveContext);
            }
            else {
                await base.NavigateToPatient(patient);
            }
        }

        public void OnViewAppearing() {
            // Recomputed each time the view appears, so the camera option stays off whenever the
            // search bar is disabled.
            CanSearchPatientWithCamera = IsSearchBarEnabled && DeviceHandler.AllowCamera;
        }
    }
}
