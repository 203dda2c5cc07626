/*
 * Turns scanned barcode text into navigation to a medication administration or double-approval
 * screen. Text arrives from the device's read-result callback or from ScanResultCommand, and
 * ScanResultAsync routes it by prefix. Prefixed codes load an administration or administer action
 * directly. Any other code is parsed by the repository, and the match's administrable dosages are
 * looked up in a window of twelve hours either side of construction time. One dosage is chosen,
 * its administration and item are loaded, and ShowAdministration opens an infusion draft or the
 * administration view. The batch number and description kept from the parse are read later by
 * ShowAdministration, and InitializeDataAsync must prepare the device handler before the read
 * callback is registered.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Models;
using System.Linq;
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Controllers;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared;
using Protocol = ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
	public class BarcodeScanViewModel : ViewModel, IScanViewModel
	{
		#region Fields
		/// <summary>
		/// Scan-type reference passed on to the administration view when ShowAdministration
		/// navigates there.
		/// </summary>
		private Protocol.HiXObjectReference _scanTypeId = new Protocol.HiXObjectReference("MEDICAT_SCANTYPE", "B");
		/// <summary>
		/// Set from the first parse result in HandleAdministrationBarcode and read by
		/// ShowAdministration, so it carries the most recent general scan into the screen that
		/// opens.
		/// </summary>
		private string _barcodeParseResultDescription = string.Empty;
		private string _batchNumber;
		private string _scanResultText;
		private bool _isScanning;
		private bool _isAnalyzing;
		private bool _isVisible;
		/// <summary>
		/// The window is fixed when the view model is created and never recomputed. Created at
		/// 10:00, it spans 22:00 the previous day to 22:00 that day for every lookup.
		/// </summary>
		private DateTime _defaultStartDateTime = DateTime.Now.AddHours(-12d);
		private DateTime _defaultEndDateTime = DateTime.Now.AddHours(12d);
		#endregion

		#region Properties 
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

		public bool IsVisible
		{
			get => _isVisible;
			set
			{
				_isVisible = value;
				RaisePropertyChanged();
			}
		}

		public BarcodeDeviceHandler DeviceHandler { get; } = new BarcodeDeviceHandler();

		public Command ScanResultCommand { get; }

		/// <summary>
		/// Can be null when the device handler has no barcode service;
		/// SetReadResultForBarcodeDevice checks this before registering.
		/// </summary>
		private IBarcodeReaderService BarcodeService => DeviceHandler.BarcodeService;
		/// <summary>
		/// Looked up from the service locator on every access.
		/// </summary>
		private IUIThreadService UIThreadService => ServiceLocator.Default.GetService<IUIThreadService>();
		#endregion

		#region Constructor

		public BarcodeScanViewModel()
		{
			// Analyzes the text currently held in ScanResultText on the UI thread, with the
			// activity indicator shown for the whole analysis.
			ScanResultCommand = new Command(_ => UIThreadService.RunOnUIThread(async () => await ScanResultAsync(ScanResultText)
				.WithActivityIndicatorAsync(this)));
			IsScanning = true;
			IsAnalyzing = true;
			IsVisible = true;
		}
		#endregion
		
		#region Methods
		/// <summary>
		/// IsAnalyzing is false while a barcode is handled and is set back to true in the finally
		/// block. This also covers empty input and exceptions from any handler.
		/// </summary>
		private async Task ScanResultAsync(string barcode)
		{
			IsAnalyzing = false;
			try
			{
				if (string.IsNullOrEmpty(barcode))
				{
					return;
				}

				// The longer prefix must be tested first because "AACTDBCRDRFT" also starts with
				// "AACTDBCR". If swapped, "AACTDBCRDRFT42" would reach the non-draft handler with
				// the id "DRFT42" instead of the draft handler with "42".
				if (barcode.StartsWith("AACTDBCRDRFT"))
				{
					await HandleAdministerActionDraftDoubleApprovalBarcode(barcode);
				}
				else if (barcode.StartsWith("AACTDBCR"))
				{
					await HandleAdministerActionDoubleApprovalBarcode(barcode);
				}
				else if (barcode.StartsWith("ADBCR"))
				{
					await HandleAdministrationDoubleApprovalBarcode(barcode);
				}
				else
				{
					await HandleAdministrationBarcode(barcode);
				}
			}
			finally
			{
				IsAnalyzing = true;
			}
		}

		private async Task HandleAdministrationDoubleApprovalBarcode(string barcode)
		{
			// The id is whatever follows the prefix: "ADBCR123" gives "123", and a bare "ADBCR"
			// gives an empty id.
			var administrationItemReference = new Protocol.HiXObjectReference("MEDICAT_DEELLST", barcode.Substring("ADBCR".Length));
			var administration = (Administration)await AdministrationRepository.Instance
				.GetAdministrationWithoutRefreshConstraints(administrationItemReference)
				.ExecuteAsync()
				.WithActivityIndicatorAsync(this);
			// A null lookup result shows the shared double-approval error toast instead of
			// navigating.
			if (administration != null)
			{
				await ActionLink.ExecuteAsync<Administration>($"{nameof(AdministrationController).ToControllerPrefix()}/{nameof(AdministrationController.ShowAdministrationApproval)}", administration);
			}
			else
			{
				await NavigationService.ShowToastAsync(Strings.DoubleApprovalScanError_Message, true);
			}
		}

		private async Task HandleAdministerActionDoubleApprovalBarcode(string barcode)
		{
			// Strips the "AACTDBCR" prefix and looks up a read-only administer action by the rest.
			var administerActionReference = new Protocol.HiXObjectReference("MEDICAT_INFADMACT", barcode.Substring("AACTDBCR".Length));
			var administerAction = (AdministerAction)await AdministerActionRepository.Instance
				.GetReadOnlyAdministerAction(administerActionReference)
				.ExecuteAsync()
				.WithActivityIndicatorAsync(this);

			if (administerAction != null)
			{
				await ActionLink.ExecuteAsync<AdministerAction>($"{nameof(AdministerActionController).ToControllerPrefix()}/{nameof(AdministerActionController.ShowAdministerActionApprovalView)}", administerAction);
			}
			else
			{
				await NavigationService.ShowToastAsync(Strings.DoubleApprovalScanError_Message, true);
			}
		}

		private async Task HandleAdministerActionDraftDoubleApprovalBarcode(string barcode)
		{
			// Strips the longer draft prefix and loads the draft, which is then opened in the same
			// approval view as a non-draft action.
			var administerActionDraftReference = new Protocol.HiXObjectReference("MEDICAT_ADMACTDRFT", barcode.Substring("AACTDBCRDRFT".Length));
			var administrationDraft = (AdministerAction)await AdministerActionDraftRepository.Instance
				.GetAdministerActionDraftById(administerActionDraftReference)
				.ExecuteAsync()
				.WithActivityIndicatorAsync(this);
			if (administrationDraft != null)
			{
				await ActionLink.ExecuteAsync<AdministerAction>($"{nameof(AdministerActionController).ToControllerPrefix()}/{nameof(AdministerActionController.ShowAdministerActionApprovalView)}", administrationDraft);
			}
			else
			{
				await NavigationService.ShowToastAsync(Strings.DoubleApprovalScanError_Message, true);
			}
		}
		
		private async Task HandleAdministrationBarcode(string barcode)
		{
			// Only the three listed result types are requested. A null list means the service call
			// failed, and an empty list means nothing matched; each gets its own toast.
			var results = await AdministrationRepository.Instance.ParseBarcode(barcode, "Medicine", "Prescription", "PreparationTask")
				.GetListAsync()
				.WithActivityIndicatorAsync(this);
			if (results == null)
			{
				await NavigationService.ShowToastAsync(Strings.ServiceCall_Error_Barcode, true);
				return;
			}

			if (results.Count == 0)
			{
				await NavigationService.ShowToastAsync(Strings.BarcodeScanNoResult_Message, true);
				return;
			}

			// Only the first parse result is used. Its description and batch number are stored
			// before dispatching, so ShowAdministration sees them.
			var result = results.FirstOrDefault();
			_barcodeParseResultDescription = result.Description;
			_batchNumber = result.BatchNumber;
			// A known type whose object is null, or an unknown type, breaks out of the switch to
			// the no-result toast.
			switch (result.Type)
			{
				case "Medicine":
					if (result.Medicine != null)
					{
						await ProcessAdministerMedicineAsync(result);
						return;
					}
					break;

				case "Prescription":
					if (result.Prescription != null)
					{
						await ProcessAdministerPrescriptionAsync(result);
						return;
					}
					break;

				case "PreparationTask":
					if (result.PreparationTask != null)
					{
						await ProcessAdministerPreparationTaskAsync(result);
						return;
					}
					break;
			}

			await NavigationService.ShowToastAsync(Strings.BarcodeScanNoResult_Message, true);
		}

		private async Task ProcessAdministerPreparationTaskAsync(BarcodeParseResult result)
		{
			// The result list is null when the call or its result is null, which gives the error
			// toast. An empty list ends the method without any message.
			var administerableDosages = (await AdministrationRepository.Instance.GetAdministrableDosagesForPreparation(result.PreparationTask.ObjectId, _defaultStartDateTime, _defaultEndDateTime)
				.ExecuteAsync()
				.WithActivityIndicatorAsync(this))?.Result?.ToList();

			if (administerableDosages == null)
			{
				await NavigationService.ShowToastAsync(Strings.ServiceCall_Error_Barcode, true);
				return;
			}

			if (administerableDosages.Any())
			{
				var administration = await GetAdministrationAsync(administerableDosages, result);
				if (administration == null)
				{
					return;
				}

				await ShowAdministration(administration);
			}
		}

		private async Task ProcessAdministerPrescriptionAsync(BarcodeParseResult result)
		{
			// Same flow as the preparation-task case, keyed by the prescription's object id.
			var administerableDosages = (await AdministrationRepository.Instance.GetAdministrableDosagesForPrescription(result.Prescription.ObjectId, _defaultStartDateTime, _defaultEndDateTime)
				.ExecuteAsync()
				.WithActivityIndicatorAsync(this))?.Result?.ToList();

			if (administerableDosages == null)
			{
				await NavigationService.ShowToastAsync(Strings.ServiceCall_Error_Barcode, true);
				return;
			}

			if (administerableDosages.Any())
			{
				var administration = await GetAdministrationAsync(administerableDosages, result);
				if (administration == null)
				{
					return;
				}

				await ShowAdministration(administration);
			}
		}

		/// <summary>
		/// Tries three sources in order: trade-product dosages, then prescription-product dosages,
		/// then generic-product dosages. A tier is queried only when the one before returned an
		/// empty list, and a null list at any tier stops with the error toast.
		/// </summary>
		private async Task ProcessAdministerMedicineAsync(BarcodeParseResult result)
		{
			var administerableDosages = (await AdministrationRepository.Instance.GetAdministrableTradeProductDosagesForMedicine(result.Medicine.ObjectId, _defaultStartDateTime, _defaultEndDateTime)
				.ExecuteAsync()
				.WithActivityIndicatorAsync(this))?.Result?.ToList();

			if (administerableDosages == null)
			{
				await NavigationService.ShowToastAsync(Strings.ServiceCall_Error_Barcode, true);
				return;
			}

			if (administerableDosages.Any())
			{
				var administration = await GetAdministrationAsync(administerableDosages, result);
				if (administration == null)
				{
					return;
				}

				await ShowAdministration(administration);
				// A trade-product match opens directly, with no confirmation.
				return;
			}

			var administerablePrescriptionProductDosages = (await AdministrationRepository.Instance.GetAdministrablePrescriptionProductDosagesForMedicine(result.Medicine.ObjectId, _defaultStartDateTime, _defaultEndDateTime)
				.ExecuteAsync()
				.WithActivityIndicatorAsync(this))?.Result?.ToList();

			if (administerablePrescriptionProductDosages == null)
			{
				await NavigationService.ShowToastAsync(Strings.ServiceCall_Error_Barcode, true);
				return;
			}

			if (administerablePrescriptionProductDosages.Any())
			{
				var administration = await GetAdministrationAsync(administerablePrescriptionProductDosages, result);
				if (administration == null)
				{
					return;
				}

				// Asks the user to confirm because the dosage came from the prescription product
				// rather than the trade product. The medicine description comes from the
				// administration item attached by GetAdministrationAsync, and the scanned
				// description is interleaved with line breaks.
				var confirmAdministrationResult = await NavigationService.DisplayAlertAsync(Strings.AdministerMedicine_MessageTitle, string.Format(Strings.PrescriptionProductDosages_Message, Environment.NewLine, Environment.NewLine, Environment.NewLine, administration.AdministrationItem.Group["MedicineDescription"].Value, Environment.NewLine, Environment.NewLine, result.Description, Environment.NewLine, Environment.NewLine), Strings.AdministerMedicine_Yes, Strings.AdministerMedicine_No);
				if (confirmAdministrationResult)
				{
					await ShowAdministration(administration);
				}
				return;
			}

			var administerableGenericProductDosages = (await AdministrationRepository.Instance.GetAdministrableGenericProductDosagesForMedicine(result.Medicine.ObjectId, _defaultStartDateTime, _defaultEndDateTime)
				.ExecuteAsync()
				.WithActivityIndicatorAsync(this))?.Result?.ToList();

			if (administerableGenericProductDosages == null)
			{
				await NavigationService.ShowToastAsync(Strings.ServiceCall_Error_Barcode, true);
				return;
			}

			if (administerableGenericProductDosages.Any())
			{
				var administration = await GetAdministrationAsync(administerableGenericProductDosages, result);
				if (administration == null)
				{
					return;
				}

				// Same confirmation as the prescription-product tier, using the generic-product
				// message.
				var confirmAdministrationResult = await NavigationService.DisplayAlertAsync(Strings.AdministerMedicine_MessageTitle, string.Format(Strings.GenericProductDosages_Message, Environment.NewLine, Environment.NewLine, Environment.NewLine, administration.AdministrationItem.Group["MedicineDescription"].Value, Environment.NewLine, Environment.NewLine, result.Description, Environment.NewLine, Environment.NewLine), Strings.AdministerMedicine_Yes, Strings.AdministerMedicine_No);
				if (confirmAdministrationResult)
				{
					await ShowAdministration(administration);
				}
			}
		}

		/// <summary>
		/// Returns null without any message when the user cancels dosage selection. When either
		/// lookup finds nothing it shows an alert naming the scanned description and returns null.
		/// On success the administration carries its loaded item, which ShowAdministration and the
		/// confirmation text rely on.
		/// </summary>
		private async Task<Administration> GetAdministrationAsync(List<DosageOnTimeModel> administerableDosages, BarcodeParseResult result)
		{
			var dosage = await ChooseDosageAsync(administerableDosages);
			if (dosage == null)
			{
				return null;
			}

			var administration = (Administration)await AdministrationRepository.Instance.GetAdministrationForDosageOnTimeWithoutRefreshConstraints(dosage.ObjectId, _defaultStartDateTime, _defaultEndDateTime)
				   .ExecuteAsync()
				   .WithActivityIndicatorAsync(this);
			if (administration == null)
			{
				await NavigationService.DisplayAlertAsync(Strings.NoAdministrationsFound_Title, string.Format(Strings.NoAdministrationsFound_Message, result.Description));
				return null;
			}

			var administrationItem = (AdministrationItem)await AdministrationRepository.Instance.GetAdministrationItem(administration.ObjectId, _defaultStartDateTime, _defaultEndDateTime)
				.ExecuteAsync()
				.WithActivityIndicatorAsync(this);
			if (administrationItem == null)
			{
				await NavigationService.DisplayAlertAsync(Strings.NoAdministrationsFound_Title, string.Format(Strings.NoAdministrationsFound_Message, result.Description));
				return null;
			}
			administration.AdministrationItem = administrationItem;
			return administration;
		}

		/// <summary>
		/// Callers pass only non-empty lists. A single dosage is taken without asking, and
		/// otherwise the user picks from an option sheet.
		/// </summary>
		private async Task<DosageOnTimeModel> ChooseDosageAsync(List<DosageOnTimeModel> dosages)
		{
			if (dosages.Count == 1)
			{
				return dosages.First();
			}

			var actionSheetResult = await NavigationService.ShowOptionSheetAsync(Strings.MultipleAdministrationsFound_Message, Strings.MultipleAdministrationsFound_Cancel, null, dosages.Select(FormatDosage).ToArray());
			if (actionSheetResult == null)
			{
				return null;
			}

			// The sheet returns the chosen label, so it is matched back by formatting each dosage
			// again. If two dosages share a description, the first one wins.
			return dosages.FirstOrDefault(dosage => FormatDosage(dosage) == actionSheetResult);
		}

		private static string FormatDosage(DosageOnTimeModel dosage)
		{
			return string.Format(Strings.MultipleAdministrationsFound_Option, dosage.ObjectDescription);
		}

		/// <summary>
		/// Infusion dosages go through a new administer-action draft, which gets the scanned batch
		/// number and description. Other dosages copy both onto the administration and open the
		/// administration view with its location and the scan type.
		/// </summary>
		private async Task ShowAdministration(Administration administration)
		{
			var administrationItem = administration.AdministrationItem;
			if (administrationItem.CurrentDosageOnTime.HasInfusion)
			{
				// The draft is built from the current dosage's prescription id and dosage id. If
				// it is null, the error toast is shown and nothing opens.
				var administerAction = (AdministerAction)await AdministerActionDraftRepository.Instance.AddAndPrepareScannedAdministerActionDraft(administrationItem.CurrentDosageOnTime.PrescriptionId, administrationItem.CurrentDosageOnTime.ObjectId, _batchNumber, _barcodeParseResultDescription).ExecuteAsync().WithActivityIndicatorAsync(this);
				if (administerAction == null)
				{
					await NavigationService.ShowToastAsync(Strings.ServiceCall_Error_Barcode, true);
					return;
				}
				// Location is copied from the administration item because the draft is opened
				// directly in the administer-action view.
				administerAction.LocationId = administrationItem.Location.ObjectId;
				await ActionLink.ExecuteAsync<AdministerAction>($"{nameof(AdministerActionController).ToControllerPrefix()}/{nameof(AdministerActionController.ShowAdministerAction)}", administerAction);
			}
			else
			{
				administration.BatchNumber = _batchNumber;
				administration.BarcodeParseResultDescription = _barcodeParseResultDescription;
				await ActionLink.ExecuteAsync<Administration>($"{nameof(AdministrationController).ToControllerPrefix()}/{nameof(AdministrationController.ShowAdministration)}", administration, administration.AdministrationItem.Location.ObjectId, _scanTypeId);
			}
		}

		/// <summary>
		/// The device handler must be initialized first so that BarcodeService exists when the read
		/// callback is registered.
		/// </summary>
		protected override async Task InitializeDataAsync()
		{
			await DeviceHandler.InitializeDeviceHandler();
			SetReadResultForBarcodeDevice();
			await base.InitializeDataAsync();
		}

		/// <summary>
		/// Registers a callback for hardware reads and does nothing when no barcode service is
		/// available.
		/// </summary>
		public void SetReadResultForBarcodeDevice()
		{
			if (BarcodeService == null)
			{
				return;
			}

			var barcodeScanner = BarcodeService as IBarcodeReadResult;

			barcodeScanner.OnReadResult((s, e) =>
			{
				// Failed reads are ignored, and so are reads while the view model is inactive, so
				// a scan does nothing while this view is not the active one.
				if (!e.ScannedBarcodesResult.IsSucceeded || !IsActive)
				{
					return;
				}

				// Only the first decoded barcode is used, trimmed of surrounding whitespace. If
				// there is no result or no data it gives null, and the scan is dropped.
				var scannedBarcode = e.ScannedBarcodesResult.ResultList?.FirstOrDefault()?.Data?.Trim();

				if (scannedBarcode != null)
				{
					// The text is stored first so the view shows it, then it is analyzed on the UI
					// thread in the same way as ScanResultCommand.
					ScanResultText = scannedBarcode;
					UIThreadService.RunOnUIThread(async () => await ScanResultAsync(ScanResultText)
					.WithActivityIndicatorAsync(this));
				}
			});
		}

		/// <summary>
		/// Clears all three display flags before releasing the device handler.
		/// </summary>
		protected override void Dispose()
		{
			IsAnalyzing = false;
			IsScanning = false;
			IsVisible = false;
			DeviceHandler.Dispose();
			base.Dispose();
		}
		#endregion
	}
}
