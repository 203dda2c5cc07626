/*
 * Drives the barcode step of giving a medication. A scan arrives either from the hardware reader
 * callback or from typed text, and both go through ScanResultAsync. That method asks the server to
 * parse the barcode against the administration and records the batch number, description and scan
 * type on the object. It then either administers directly or, when double approval is required,
 * posts the entered fields and opens the double approval code view. IsAnalyzing makes the reader
 * callback ignore reads while a scan is being processed, and a non-null result commits and closes
 * the view.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Core;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    public class AdministrationScanViewModel : ObjectViewModel<Administration>, IScanViewModel
    {
        private Administration _resultAdministration;
        
        private string _scanResultText;
        private bool _isScanning;
        private bool _isAnalyzing;

        private IUIThreadService UIThreadService => ServiceLocator.Default.GetService<IUIThreadService>();

        private IBarcodeReaderService BarcodeService => DeviceHandler.BarcodeService;

        /// <summary>
        /// This scan type is sent with the administered update. ScanResultAsync resets it to "N"
        /// for each scan and switches it to "B" only when the server returned a parse result.
        /// </summary>
        private HiXObjectReference _scanTypeId = new HiXObjectReference("MEDICAT_SCANTYPE", "N");

        public BarcodeDeviceHandler DeviceHandler { get; } = new BarcodeDeviceHandler();

        public string ScanResultText
        {
            get => _scanResultText;
            set
            {
                _scanResultText = value;
                RaisePropertyChanged();
            }
        }
        public bool IsScanning
        {
            get => _isScanning;
            set
            {
                _isScanning = value;
                RaisePropertyChanged();
            }
        }

        public bool IsAnalyzing
        {
            get => _isAnalyzing;
            set
            {
                _isAnalyzing = value;
                RaisePropertyChanged();
            }
        }
        
        public AdministrationItem Item { get; }
        
        public Command ScanResultCommand { get; }

        public Command AdministerWithoutScanCommand { get; }

        public Command PostAndApproveCommand { get; }

        public SwitchCommand PrimaryActionCommand { get; }

        public AdministrationScanViewModel(Administration administration) : base(administration)
        {
            Item = administration.AdministrationItem;
            
            // The empty string skips barcode parsing, so the administration proceeds with scan
            // type "N" and no barcode description. The command is enabled when any one of the
            // three administer or approve commands is allowed.
            AdministerWithoutScanCommand = new AsyncCommand(async _ => await ScanResultAsync(string.Empty), _ => CanAdminister());
            
            ScanResultCommand = new Command(_ =>
            {
                UIThreadService.RunOnUIThread(async () => await ScanResultAsync(ScanResultText).WithActivityIndicatorAsync(this));
            });

            // Both flags start true, so the first hardware read is accepted as soon as the reader
            // callback is registered.
            IsScanning = true;
            IsAnalyzing = true;
        }
        
        private bool CanAdminister()
        {
            return CurrentObject.CanExecuteCommand("Commands.Administration.AdministerWithoutDoubleApproval") || CurrentObject.CanExecuteCommand("Commands.Administration.Administer") || CurrentObject.CanExecuteCommand("Commands.Administration.ApproveAdministration");
        }

        private async Task<Administration> AdministerAsync()
        {
            // Without the double-approval command, the administration is marked as administered
            // straight away.
            if (CurrentObject.CanExecuteCommand("Commands.Administration.DoubleApprovalRequired"))
            {
                return await HandleDoubleApprovalAdministration();
            }

            return await AdministerAdministration();
        }

        private async Task<Administration> HandleDoubleApprovalAdministration()
        {
            // A double-approval administration can still be administered directly, but only after
            // a server-parsed scan (scan type "B") and when administering with a scan is
            // permitted. A typed-in empty entry or an unparsed barcode kept as batch number always
            // goes to the approval-code flow.
            if (_scanTypeId.ObjectIds.First() == "B" && CurrentObject.CanExecuteCommand("Commands.Administration.AdministerWithScan"))
            {
                return await AdministerAdministration();
            }

            return await PostAndNavigateToDoubleApprovalCodeView();
        }

        private async Task<Administration> PostAndNavigateToDoubleApprovalCodeView()
        {
            // The entered amount or infusion fields are saved first. If that returns null,
            // navigation is skipped and null flows back to ScanResultAsync, which leaves the view
            // open.
            var postResult = await PostAdministrationFields();

            if (postResult == null)
            {
                return null;
            }

            // The approval code view receives the object and the current scan type, and the
            // Administration it returns becomes this view's commit result.
            return await ActionLink.ExecuteAsync<Administration>($"{"AdministrationController".ToControllerPrefix()}/ShowAdministrationDoubleApprovalCode", CurrentObject, _scanTypeId);
        }

        private async Task ScanResultAsync(string barcode)
        {
            IsAnalyzing = false;
            try
            {
                // The scan type and description are reset for every scan, so values from an
                // earlier, abandoned scan don't carry into this one.
                _scanTypeId = new HiXObjectReference("MEDICAT_SCANTYPE", "N");
                CurrentObject.BarcodeParseResultDescription = null;

                if (!string.IsNullOrEmpty(barcode))
                {
                    var barcodeParseResults = await AdministrationRepository.Instance.ParseBarcodeForAdministration(CurrentObject.ObjectId, barcode, new []{ "Medicine", "PreparationTask", "Prescription" }).GetListAsync<BarcodeParseResult>();

                    // When there is no match, the user may keep the raw barcode as the batch
                    // number and continue. Declining returns early, and the finally block
                    // re-enables analyzing.
                    if (barcodeParseResults == null || barcodeParseResults.Count == 0)
                    {
                        if(await NavigationService.DisplayAlertAsync("Geen resultaat gevonden", "Er is geen resultaat gevonden voor de gescande barcode. Wilt u de barcode gebruiken als chargenummer?",  "Ja", "Nee"))
                        {
                            CurrentObject.BatchNumber = barcode;
                        }
                        else
                        {
                            // Didn't find a result and didn't want to use the barcode as batchnumber.
                            return;
                        }
                    }
                    else
                    {
                        // Only the first parse result is used, so when several match, the server's
                        // order decides which one applies.
                        var result = barcodeParseResults.FirstOrDefault();
                        CurrentObject.BarcodeParseResultDescription = result.Description;
                        CurrentObject.BatchNumber = result.BatchNumber;
                        _scanTypeId = new HiXObjectReference("MEDICAT_SCANTYPE", "B");
                    }
                }

                // This runs both after a successful parse and after the user accepted the raw
                // barcode as batch number.
                _resultAdministration = await AdministerAsync();
               
                if (_resultAdministration == null)
                {
                    return;
                }            

                await CommitAndCloseAsync();
            }
            finally
            {
                // if result is null, we didn't close, so we need to activate the analyzing again.
                if (_resultAdministration == null)
                {
                    IsAnalyzing = true;
                }
            }
        }

        private async Task<Administration> PostAdministrationFields()
        {
            // These are the same field sets as in AdministerAdministration, but posted without
            // marking the administration as administered.
            if (CurrentObject.IsInfusionType)
            {
                return await AdministrationRepository.Instance.PostInfusionAdministrationFields(CurrentObject.ObjectId, CurrentObject.Rate, CurrentObject.Dosage, CurrentObject.TotalDosage, CurrentObject.Volume).ExecuteAsync();
            }

            return await AdministrationRepository.Instance.PostAdministrationFields(CurrentObject.ObjectId, CurrentObject.Amount).ExecuteAsync();
        }

        private async Task<Administration> AdministerAdministration()
        {
            if (CurrentObject.IsInfusionType)
            {
                return await AdministrationRepository.Instance.UpdateInfusionAdministrationAsAdministered(CurrentObject.ObjectId, DateTime.Now, CurrentObject.Rate, CurrentObject.Dosage, CurrentObject.TotalDosage, CurrentObject.Volume, CurrentObject.BatchNumber, _scanTypeId, CurrentObject.BarcodeParseResultDescription).ExecuteAsync();
            }

            return await AdministrationRepository.Instance.UpdateAdministrationAsAdministered(CurrentObject.ObjectId, DateTime.Now, CurrentObject.Amount, CurrentObject.BatchNumber, _scanTypeId, CurrentObject.BarcodeParseResultDescription).ExecuteAsync();
        }

        protected override object DetermineCommitResult() => _resultAdministration;

        protected override object DetermineDiscardResult() => null;

        /// <summary>
        /// The flags are cleared after the device handler is disposed, so a reader callback that
        /// arrives late finds IsAnalyzing false and returns.
        /// </summary>
        protected override void Dispose()
        {
            base.Dispose();

            DeviceHandler?.Dispose();

            IsAnalyzing = false;
            IsScanning = false;
        }

        protected override async Task InitializeDataAsync()
        {
            // The handler must be initialized before the read callback is registered, because
            // BarcodeService comes from it. If it exposes no service, no callback is registered
            // and only the manual commands work.
            await DeviceHandler.InitializeDeviceHandler();

            SetReadResultForBarcodeDevice();

            await base.InitializeDataAsync();
        }

        public void SetReadResultForBarcodeDevice()
        {
            if (BarcodeService == null)
            {
                return;
            }

            (BarcodeService as IBarcodeReadResult).OnReadResult((s, e) =>
            {
                // A read is ignored when it failed, when the view is not active, or while an
                // earlier scan is still being analyzed.
                if (!e.ScannedBarcodesResult.IsSucceeded || !IsActive || !IsAnalyzing)
                {
                    return;
                }

                // Only the first scanned barcode is used, and its data is trimmed before parsing.
                string data = e.ScannedBarcodesResult.ResultList?.FirstOrDefault().Data;
                if (data != null)
                {
                    // Runs on the UI thread, without the activity indicator used by
                    // the manual command.
                    IsAnalyzing = false;
                    UIThreadService.RunOnUIThread(async () => await ScanResultAsync(data.Trim()));
                }
            });
        }

    }
}
