/*
 * Turns a scanned patient number into navigation to that patient's dossier or medication
 * administrations. Scans enter through ScanResultCommand or through the device read callback
 * attached in SetReadResultForBarcodeDevice. Both paths run HandleScanResult on the UI thread with
 * an activity indicator, and the _isBusy flag drops scans that arrive while one is still being
 * handled. NavigateToPatientAsync checks authorization first, then loads the patient by number and
 * opens the view chosen in the action sheet that InitializeDataAsync builds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.Patient.Publics.Services;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Patient.Contracts;

namespace ZenreNor.Mobile.Modules.Patient.ViewModels
{
    /// <summary>
    /// The viewmodel for the integrated Scan component with PatientScan till.
    /// </summary>
    public class PatientScannerViewModel : Core.ViewModels.PatientScannerViewModel, IScanViewModel
    {
        /// <inheritdoc />
        public BarcodeDeviceHandler DeviceHandler { get; } = new BarcodeDeviceHandler();

        /// <summary>
        ///     Create a new instance of <see cref="PatientScannerViewModel" />.
        /// </summary>
        /// <remarks>
        ///     <para>Additional initialization work is done in <see cref="InitializeDataAsync" />.</para>
        /// </remarks>
        public PatientScannerViewModel()
        {
            // The command ignores its parameter and reads ScanResultText instead. The work is
            // handed to the UI thread service as an async lambda, so the command does not await
            // the outcome.
            ScanResultCommand = new Command(obj =>
            {
                var uiThreadService = ServiceLocator.Default.GetService<IUIThreadService>();
                uiThreadService.RunOnUIThread(async () =>
                {
                    await HandleScanResult().WithActivityIndicatorAsync(this);
                });
            });
        }

        /// <summary>
        /// Represents if the view is still processing a data-scanresult.
        /// </summary>
        private bool _isBusy;

        /// <summary>
        /// Contains the service that listens to incoming barcodes from the device
        /// </summary>
        private IBarcodeReaderService BarcodeService => DeviceHandler.BarcodeService;

        /// <summary>
        /// Handle the scan result from the barcodereader device, camera or keyboard
        /// </summary>
        private async Task HandleScanResult()
        {
            // A scan that arrives during another is dropped, not queued. There is no await between
            // this check and setting the flag, so two handlers running on the UI thread cannot
            // both pass.
            if (_isBusy)
            {
                return;
            }
            _isBusy = true;
            try
            {
                // Null or empty text does nothing, but it still goes through the busy flag and the
                // finally block.
                if (!string.IsNullOrEmpty(ScanResultText))
                {
                    await NavigateToPatientAsync();
                }
            }
            catch (Exception ex)
            {
                // Connection failures are reported with a toast; any other exception shows the
                // search failed alert.
                if (ex is HttpConnectionProviderException)
                {
                    await NavigationService.ShowToastAsync(ResourceService.GetResource(
                        "Patient",
                        "ScanPatient_NoConnection"));
                }
                else
                {
                    await NavigationService.DisplayAlertAsync(string.Empty,
                        string.Format(CultureInfo.CurrentCulture, ResourceService.GetResource("Patient",
                            "PatientSearchFailed"), ScanResultText));
                }
            }
            finally
            {
                // Cleared in finally so that a failed lookup, or an alert that throws, does not
                // block later scans.
                _isBusy = false;
            }
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            // The device handler is initialized before the read callback is attached, because
            // BarcodeService comes from the handler and may be null.
            await base.InitializeDataAsync();
            // Setup devices
            await DeviceHandler.InitializeDeviceHandler();
            SetReadResultForBarcodeDevice();
            // Setup menu items
            var administrationText = ResourceService.GetResource("CoreApplication",
                "AdministrationsView_Navigation_Title");
            var activityText = ResourceService.GetResource("CoreApplication",
                "ActivityPlanView_Navigation_Title");
            var actionSheetItems = new List<ActionSheetItem>();
            // The administrations option is offered only when the Administration action link
            // reports support. The activity option is always added, so the sheet holds one or two
            // items.
            if (await ActionLink.ExecuteAsync<bool>("Administration/IsMedicationAdministrationSupportedAsync"))
            {
                actionSheetItems.Add(new ActionSheetItem(administrationText, null,
                    obj =>
                    {
                        // The chosen view is stored in SelectedView, which NavigateToPatientAsync
                        // reads later to decide where a scan leads.
                        SelectedView = PatientScanViewType.MedicationAdministrations;
                        SetSelectedOption(SelectedView);
                    }));
            }
            actionSheetItems.Add(new ActionSheetItem(activityText, null, obj =>
            {
                SelectedView = PatientScanViewType.PatientDossier;
                SetSelectedOption(SelectedView);
            }));

            SelectableViews = actionSheetItems;
        }

        /// <summary>
        ///     Navigate to the new patient.
        /// </summary>
        private async Task NavigateToPatientAsync()
        {
            // Authorization is checked on the raw scanned text before any patient lookup.
            var patientAuthorizationResult = await ServiceLocator.Default.GetService<IPatientAuthorizationService>()
                .AuthorizeForPatientAsync(ScanResultText);

           
            // Any status other than Ok shows the not-found alert, whatever IsAuthorized says. An
            // Ok result that is not authorized falls through to the final search failed alert.
            if (patientAuthorizationResult.CanSelectPatientStatus != PlatformServices.Patient.Contracts.CanSelectPatientStatus.Ok)
            {
                await NavigationService.DisplayAlertAsync(String.Empty,
                    String.Format(CultureInfo.CurrentCulture, ResourceService.GetResource("Patient",
                        "NoPatientFound_Title"), ScanResultText));
            }
            else if (patientAuthorizationResult.IsAuthorized)
            {
                var patientServiceCaller = RepositoryService.GetRepository<IPatientRepository>().PatientsByNumberServiceCaller(ScanResultText);
                // SetCallingContext from the base view model is applied to the caller before
                // ExecuteAsync runs.
                SetCallingContext(patientServiceCaller);
                var patientResult = await patientServiceCaller.ExecuteAsync();
                // A null or empty result list gives null here and ends in the search failed alert.
                // When several patients match, only the first is used.
                var scannedPatientResult = patientResult.Result?.FirstOrDefault();
                if (scannedPatientResult == null)
                {
                    await NavigationService.DisplayAlertAsync(string.Empty,
                        string.Format(CultureInfo.CurrentCulture, ResourceService.GetResource("Patient",
                            "PatientSearchFailed"), ScanResultText));
                }
                else if(SelectedView == PatientScanViewType.PatientDossier)
                {
                    await ServiceLocator.Default.GetService<IApplicationService>()
                        .ShowAuthorizedPageAsync(scannedPatientResult);
                }
                else if (SelectedView == PatientScanViewType.MedicationAdministrations)
                {
                    // Retrieve administrations view
                    var applicationService = ServiceLocator.Default.GetService<IApplicationService>();
                    // The administrations view and view model pair comes from the action link and
                    // is passed with false as the third argument. The dossier branch above uses
                    // the overload that takes only the patient.
                    var administrationMasterDetailPair = await ActionLink.ExecuteAsync<IViewViewModelPair>("Administration/AdministrationsView");
                    await applicationService.ShowAuthorizedPageAsync(scannedPatientResult, administrationMasterDetailPair, false);
                }
                else
                {
                    // Reached when SelectedView holds any value other than the two handled above.
                    await NavigationService.DisplayAlertAsync(string.Empty,
                        string.Format(CultureInfo.CurrentCulture, ResourceService.GetResource("Patient",
                            "PatientSearchFailed"), ScanResultText));
                }
            }
            else
            {
                await NavigationService.DisplayAlertAsync(string.Empty,
                    String.Format(CultureInfo.CurrentCulture, ResourceService.GetResource("Patient",
                        "PatientSearchFailed"), ScanResultText));
            }
        }

        /// <summary>
        /// Sets the event reader of the barcode reader device.
        /// </summary>
        public void SetReadResultForBarcodeDevice()
        {
            // Without a device barcode service no callback is attached, so the command is the only
            // way a scan gets in.
            if (BarcodeService == null)
            {
                return;
            }

            (BarcodeService as IBarcodeReadResult).OnReadResult((s, e) =>
            {
                // Failed reads, and reads while this view model is not active, are ignored, so a
                // device scan on another screen does not navigate from here.
                if (!e.ScannedBarcodesResult.IsSucceeded || !IsActive)
                {
                    return;
                }

                // Only the first barcode of a read is used. A missing list or item gives null and
                // nothing happens.
                string scanData = e.ScannedBarcodesResult.ResultList?.FirstOrDefault()?.Data;

                if (scanData != null)
                {
                    // The trimmed data goes into ScanResultText because HandleScanResult and
                    // NavigateToPatientAsync read the number from that property rather than from a
                    // parameter.
                    ScanResultText = scanData.Trim();
                    // This uses the same UI-thread and activity-indicator path as the command, so
                    // device scans also pass the _isBusy check.
                    ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(async () => { await HandleScanResult().WithActivityIndicatorAsync(this); });
                }
            });
        }
        
        /// <inheritdoc />
        protected override void Dispose()
        {
            ((IDisposable)DeviceHandler).Dispose();
            // The device handler is disposed before the base view model.
            base.Dispose();
        }
    }
}
