/*
 * Turns a scanned barcode into a medication workflow. The scan command passes the bound scan text
 * to a dispatcher that routes by prefix: two prefixes load an existing administration or infusion
 * administer action for double approval, and any other text goes to the repository's barcode
 * parser. A parsed medicine, prescription or preparation task is resolved to administrable dosages
 * within a fixed time window, the user picks one when several match, the full administration is
 * loaded, and a screen is opened through ActionLink. Batch number and parse description are kept
 * in fields between parsing and opening that screen, so they always reflect the latest parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    /// <summary>
    /// Version 1 of BarcodeScanViewModel.
    /// </summary>
    public class BarcodeScanViewModelV1 : ViewModel
    {
        /// <summary>
        /// Scan type reference attached to every administer action and administration opened from a
        /// parsed barcode, in both the infusion and the non-infusion path of
        /// AdministerAdministration.
        /// </summary>
        private readonly HiXObjectReference _scanTypeId = new HiXObjectReference("MEDICAT_SCANTYPE", "B");
        /// <summary>
        /// Set from the first parse result in HandleAdministrationBarcode and copied onto the
        /// administration only in the non-infusion path. It starts empty and keeps its old value
        /// when a later parse finds nothing.
        /// </summary>
        private string _barcodeParseResultDescription = string.Empty;
        /// <summary>
        /// Both window bounds are computed once, when the view model is created, and are not
        /// refreshed. A view model created at 10:00 queries from 22:00 the previous day to 22:00
        /// the same day for every scan it handles, however long it stays open.
        /// </summary>
        private readonly DateTime _defaultStartDateTime = DateTime.Now.AddHours(-12);
        private readonly DateTime _defaultEndDateTime = DateTime.Now.AddHours(12);
        
        /// <summary>
        /// Instance of the IUIThreadService.
        /// </summary>
        private IUIThreadService UIThreadService => ServiceLocator.Default.GetService<IUIThreadService>();
        /// <summary>
        /// Holds the batch number of the latest parse result. It is read later by
        /// AdministerAdministration, so a scan that fails to parse leaves the previous value in
        /// place.
        /// </summary>
        private string _batchNumber { get; set; }

        /// <summary>
        /// Bound scan text. The command reads this value at execution time instead of taking a
        /// command parameter.
        /// </summary>
        private string _scanResultText;
        public string ScanResultText
        {
            get => _scanResultText;
            set
            {
                _scanResultText = value;
                RaisePropertyChanged(nameof(ScanResultText));
            }
        }

        private bool _isScanning;
        public bool IsScanning
        {
            get => _isScanning;
            set
            {
                _isScanning = value;
                RaisePropertyChanged(nameof(IsScanning));
            }
        }

        private bool _isAnalyzing;
        public bool IsAnalyzing
        {
            get => _isAnalyzing;
            set
            {
                _isAnalyzing = value;
                RaisePropertyChanged(nameof(IsAnalyzing));
            }
        }

        public Command ScanResultCommand { get; }

        /// <inheritdoc />
        public BarcodeScanViewModelV1()
        {
            // Runs the scan handling on the UI thread and wraps it in the activity indicator. The
            // current ScanResultText is read when the command executes, not when it is created.
            ScanResultCommand = new Command(_ => UIThreadService.RunOnUIThread(async () =>
                await ScanResultAsync(ScanResultText).WithActivityIndicatorAsync(this)));

            // Both flags start true so scanning and analysis are active as soon as the view model
            // exists. Dispose turns them off again.
            IsScanning = true;
            IsAnalyzing = true;
        }

        private async Task ScanResultAsync(string barcode)
        {
            // Analysis is switched off while one barcode is handled. The finally block switches it
            // back on after every path, including the early returns and any exception from the
            // handlers.
            IsAnalyzing = false;
            try
            {
                // A null or empty barcode does nothing but toggle IsAnalyzing off and on again.
                if (string.IsNullOrEmpty(barcode)) return;
                // Neither prefix is a prefix of the other, so the order of these two checks does
                // not change the routing. Only text that matches neither prefix is parsed as a
                // product barcode.
                if (barcode.StartsWith("ADBCR"))
                {
                    await HandleAdministrationDoubleApprovalBarcode(barcode);
                    return;
                }

                if (barcode.StartsWith("AACTDBCR"))
                {
                    await HandleAdministerActionDoubleApprovalBarcode(barcode);
                    return;
                }

                await HandleAdministrationBarcode(barcode);
            }
            finally
            {
                IsAnalyzing = true;
            }
        }

        private async Task HandleAdministrationDoubleApprovalBarcode(string barcode)
        {
            // The text after the prefix is used as the object id. For example, a barcode made of
            // the prefix followed by 4711 looks up the administration with id 4711.
            var administrationItemReference = new HiXObjectReference("MEDICAT_DEELLST", barcode.Substring("ADBCR".Length));
            var administration = (Models.Administration)await AdministrationRepository.Instance
                .GetAdministrationWithoutRefreshConstraints(administrationItemReference)
                .ExecuteAsync();

            // A null result, whether no match or a failed cast target, gives the shared
            // double-approval error toast instead of opening the approval screen.
            if (administration != null)
            {
                await ActionLink.ExecuteAsync<Models.Administration>(
                    $"{"AdministrationController".ToControllerPrefix()}/ShowAdministrationApproval",
                    administration
                );
            }
            else
            {
                await NavigationService.ShowToastAsync(Strings.DoubleApprovalScanError_Message, true);
            }
        }

        private async Task HandleAdministerActionDoubleApprovalBarcode(string barcode)
        {
            // Same pattern as the administration case. The remainder after the longer prefix
            // becomes the administer action id, and the other lookup arguments are left empty or
            // false.
            var administerActionReference = new HiXObjectReference("MEDICAT_INFADMACT", barcode.Substring("AACTDBCR".Length));
            var administerAction = (Models.Infusions.AdministerAction)await InfusionRepository.Instance
                .GetAdministerAction(administerActionReference,
                    null,
                    string.Empty,
                    false,
                    null)
                .ExecuteAsync();

            if (administerAction != null)
            {
                await ActionLink.ExecuteAsync<Models.Infusions.AdministerAction>(
                    $"{"AdministerActionController".ToControllerPrefix()}/ShowAdministerActionApprovalView",
                    administerAction);
            }
            else
            {
                await NavigationService.ShowToastAsync(Strings.DoubleApprovalScanError_Message, true);
            }
        }

        private async Task HandleAdministrationBarcode(string barcode)
        {
            // The three type names passed here are the same three values the switch below handles.
            var result = await AdministrationRepository.Instance.ParseBarcode(barcode,
                "Medicine",
                "Prescription",
                "PreparationTask").GetListAsync();

            if (result == null || result.Count == 0)
            {
                await NavigationService.ShowToastAsync(Strings.BarcodeScanNoResult_Message, true);
                return;
            }

            // Only the first parse result is used. Any further results are ignored.
            var administerResultDescription = result.FirstOrDefault();
            _barcodeParseResultDescription = administerResultDescription!.Description;
            _batchNumber = administerResultDescription.BatchNumber!;

            // A result whose Type is none of the three handled names falls through the switch, and
            // no message is shown.
            switch (administerResultDescription.Type)
            {
                case "Medicine":
                    await ProcessAdministerMedicineAsync(administerResultDescription);
                    break;
                case "Prescription":
                    await ProcessAdministerPrescriptionAsync(administerResultDescription);
                    break;
                case "PreparationTask":
                    await ProcessAdministerPreparationTaskAsync(administerResultDescription);
                    break;
            }
        }

        private async Task ProcessAdministerPreparationTaskAsync(BarcodeParseResult result)
        {
            // A missing id is reported through the temporary service error flag, not through a
            // toast.
            if (result?.PreparationTask?.ObjectId == null)
            {
                await ServiceCallError();
                return;
            }
            
            // The null-conditional makes a null response count as no dosages, so it leads to the
            // no-result toast.
            var administrableDosages = (await AdministrationRepository.Instance.GetAdministrableDosagesForPreparation(result.PreparationTask.ObjectId, _defaultStartDateTime, _defaultEndDateTime).ExecuteAsync())?.Result.ToList();
            if (administrableDosages != null && administrableDosages.Any())
            {
                var administration = await GetAdministrationAsync(administrableDosages);
                if (administration != null) await AdministerAdministration(result, administration);
            }
            else
            {
                await NavigationService.ShowToastAsync(Strings.BarcodeScanNoResult_Message, true);
            }
        }

        private async Task ProcessAdministerPrescriptionAsync(BarcodeParseResult result)
        {
            if (result?.Prescription?.ObjectId == null)
            {
                await ServiceCallError();
                return;
            }
            
            // Same flow as the preparation task, but dosages are looked up by prescription id.
            var administrableDosages = (await AdministrationRepository.Instance.GetAdministrableDosagesForPrescription(result.Prescription.ObjectId, _defaultStartDateTime, _defaultEndDateTime).ExecuteAsync())?.Result.ToList();
            if (administrableDosages != null && administrableDosages.Any())
            {
                var administration = await GetAdministrationAsync(administrableDosages);
                if (administration != null) await AdministerAdministration(result, administration);
            }
            else
            {
                await NavigationService.ShowToastAsync(Strings.BarcodeScanNoResult_Message, true);
            }
        }

        /// <summary>
        /// Tries three dosage sources in order: trade product, then prescription product, then
        /// generic product. A later source is queried only when the earlier one returns nothing.
        /// Only the trade product match administers without asking; the other two ask the user to
        /// confirm first.
        /// </summary>
        private async Task ProcessAdministerMedicineAsync(BarcodeParseResult result)
        {
            if (result?.Medicine?.ObjectId == null)
            {
                await ServiceCallError();
                return;
            }

            var administrableDosages = (await AdministrationRepository.Instance.GetAdministrableTradeProductDosagesForMedicine(result.Medicine.ObjectId, _defaultStartDateTime, _defaultEndDateTime).ExecuteAsync())?.Result.ToList();
            if (administrableDosages != null && administrableDosages.Any())
            {
                var administration = await GetAdministrationAsync(administrableDosages);
                // A null administration means the user cancelled the choice or a lookup failed.
                // Nothing more is shown in that case.
                if (administration != null)
                {
                    await AdministerAdministration(result, administration);
                }
            }
            else
            {
                administrableDosages = (await AdministrationRepository.Instance.GetAdministrablePrescriptionProductDosagesForMedicine(result.Medicine.ObjectId, _defaultStartDateTime, _defaultEndDateTime).ExecuteAsync())?.Result.ToList();
                if (administrableDosages != null && administrableDosages.Any())
                {
                    var administration = await GetAdministrationAsync(administrableDosages);
                    // The confirmation alert is shown only when an administration was found. Its
                    // text combines the medicine description from the administration item with the
                    // scanned result description, separated by newlines. Declining ends the flow
                    // without administering.
                    if (administration != null && await NavigationService.DisplayAlertAsync(Strings.AdministerMedicine_MessageTitle,
                            string.Format(Strings.PrescriptionProductDosages_Message, Environment.NewLine, Environment.NewLine, Environment.NewLine,
                                administration.AdministrationItem!.Group["MedicineDescription"].Value, Environment.NewLine, Environment.NewLine, result.Description, Environment.NewLine, Environment.NewLine),
                            Strings.AdministerMedicine_Yes, Strings.AdministerMedicine_No))
                    {
                        await AdministerAdministration(result, administration);
                    }
                }
                else
                {
                    // Last fallback. If it also returns nothing, the user gets the same no-result
                    // toast as the other handlers.
                    administrableDosages = (await AdministrationRepository.Instance.GetAdministrableGenericProductDosagesForMedicine(result.Medicine.ObjectId, _defaultStartDateTime, _defaultEndDateTime).ExecuteAsync())?.Result.ToList();
                    if (administrableDosages != null && administrableDosages.Any())
                    {
                        var administration = await GetAdministrationAsync(administrableDosages);
                        if (administration != null && await NavigationService.DisplayAlertAsync(Strings.AdministerMedicine_MessageTitle,
                                string.Format(Strings.GenericProductDosages_Message, Environment.NewLine, Environment.NewLine, Environment.NewLine,
                                    administration.AdministrationItem!.Group["MedicineDescription"].Value, Environment.NewLine, Environment.NewLine, result.Description, Environment.NewLine, Environment.NewLine),
                                Strings.AdministerMedicine_Yes, Strings.AdministerMedicine_No))
                        {
                            await AdministerAdministration(result, administration);
                        }
                    }
                    else
                    {
                        await NavigationService.ShowToastAsync(Strings.BarcodeScanNoResult_Message, true);
                    }
                }
            }
        }
        private async Task AdministerAdministration(BarcodeParseResult result, Models.Administration administration)
        {
            if (administration == null)
            {
                await NavigationService.DisplayAlertAsync(Strings.NoAdministrationsFound_Title, string.Format(Strings.NoAdministrationsFound_Message, result.Description));
                return;
            }

            // Infusion dosages go to the administer action screen. All others go to the
            // administration screen.
            if (administration.AdministrationItem!.CurrentDosageOnTime!.HasInfusion)
            {
                // The action is requested by the current dosage-on-time id instead of by action
                // id, so the first argument is null here.
                var administerActionResult = (Models.Infusions.AdministerAction)await InfusionRepository.Instance.GetAdministerAction(null,
                    administration.AdministrationItem.CurrentDosageOnTime.ObjectId,
                    "STA", true,
                    null).ExecuteAsync();
                if (administerActionResult == null)
                {
                    await ServiceCallError();
                    return;
                }
                // The state collected from the scan is copied onto the fetched action before
                // navigation: batch number, dosage on time, scan type and location.
                administerActionResult.BatchNumber = _batchNumber;
                administerActionResult.DosageOnTime = administration.AdministrationItem.CurrentDosageOnTime;
                administerActionResult.ScanType = _scanTypeId;
                administerActionResult.LocationId = administration.AdministrationItem.Location!.ObjectId;
                await ActionLink.ExecuteAsync<Models.Infusions.AdministerAction>(
                    $"{"AdministerActionController".ToControllerPrefix()}/ShowAdministerAction",
                    administerActionResult);
            }
            else
            {
                // The non-infusion path passes location id and scan type as extra navigation
                // arguments instead of setting them on the model.
                administration.BatchNumber = _batchNumber;
                administration.BarcodeParseResultDescription = _barcodeParseResultDescription;

                await ActionLink.ExecuteAsync<Models.Administration>(
                    $"{"AdministrationController".ToControllerPrefix()}/ShowAdministration",
                    administration, administration.AdministrationItem.Location!.ObjectId, _scanTypeId);
            }
        }

        /// <summary>
        /// Resolves a list of dosages to one fully loaded administration. First the user chooses a
        /// dosage, then the administration for that dosage is fetched, then its full item is loaded
        /// by the administration's id and replaces AdministrationItem. It returns null at the first
        /// step that yields nothing, so callers cannot tell a cancel apart from a failed lookup.
        /// </summary>
        private async Task<Models.Administration> GetAdministrationAsync(List<DosageOnTimeModel> administerableDosages)
        {
            var chosenProduct = await ChooseDosageAsync(administerableDosages);
            if (chosenProduct == null) return null;

            var coreAdministration = (Models.Administration)await AdministrationRepository.Instance.GetAdministrationForDosageOnTimeWithoutRefreshConstraints(chosenProduct.ObjectId, _defaultStartDateTime, _defaultEndDateTime).ExecuteAsync();
            if (coreAdministration == null) return null;

            var administration = coreAdministration;
            var fullItem = (Models.AdministrationItem)await AdministrationRepository.Instance.GetAdministrationItem(administration.ObjectId, _defaultStartDateTime, _defaultEndDateTime).ExecuteAsync();

            if (fullItem != null)
            {
                administration.AdministrationItem = fullItem;
                return administration;
            }

            return null;
        }

        private async Task<DosageOnTimeModel> ChooseDosageAsync(List<DosageOnTimeModel> dosages)
        {
            // With exactly one dosage, it is returned without showing the option sheet. Callers
            // pass only non-empty lists.
            if (dosages.Count == 1)
                return dosages.First();
            var actionSheetResult = await NavigationService.ShowOptionSheetAsync(
                title: Strings.MultipleAdministrationsFound_Message,
                cancel: Strings.MultipleAdministrationsFound_Cancel,
                desctruction: null, buttons: dosages.Select(FormatDosage).ToArray());

            if (actionSheetResult == null)
            {
                return null;
            }

            // The chosen button label is mapped back by formatting each dosage again and comparing
            // the text. If two dosages share a description, the first of them is returned.
            return dosages.FirstOrDefault(dosage => FormatDosage(dosage) == actionSheetResult);
        }

        private static string FormatDosage(DosageOnTimeModel dosage)
        {
            return string.Format(Strings.MultipleAdministrationsFound_Option, dosage.ObjectDescription);
        }

        private async Task ServiceCallError()
        {
            // Raises the error flag for DefaultAlertLength and clears it afterwards. Callers await
            // the whole delay before returning.
            ErrorDuringServiceCall = true;
            await Task.Delay(MedicationConstants.ServiceCallError.DefaultAlertLength).ContinueWith(tsk => ErrorDuringServiceCall = false);
        }

        /// <summary>
        /// Release all resources. Should also call the <c>Dispose()</c> of the base
        /// type. If this type implements IDisposable without inheriting from a base type
        /// this method should implement the pattern for IDisposable.
        /// See: https://msdn.microsoft.com/en-us/library/b1yfkh5e(v=vs.110).aspx
        /// </summary>
        protected override void Dispose()
        {
            // The base type is disposed first, and then both flags are cleared so scanning and
            // analysis stop.
            base.Dispose();

            IsAnalyzing = false;
            IsScanning = false;
        }
    }
}
