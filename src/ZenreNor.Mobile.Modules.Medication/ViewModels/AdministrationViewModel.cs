/*
 * Backs the view of a single medication administration, with commands to administer it, mark it
 * not administered, move it, undo it, edit dosage fields, add a note or open the prescription.
 * Every command action is wrapped in WithActivityIndicatorAsync(this), and the guarded commands
 * ask AdministrationController whether they apply to CurrentObject. Actions either go through
 * ActionLink routes, built from the controller prefix plus a method name, or call
 * AdministrationRepository.Instance and await ExecuteAsync. Administering, moving and undoing call
 * CommitAndCloseAsync only when they get a result. The not-administered path calls
 * DiscardAndCloseAsync when the repository returns null.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Controllers;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Modules.Medication.Core;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
	public class AdministrationViewModel : ObjectViewModel<Administration>
	{
		/// <summary>
		/// Location reference from the constructor, read only by AddNoteAsync to load the
		/// motivations offered in the note picker.
		/// </summary>
		private readonly HiXObjectReference _locationId;
		/// <summary>
		/// Its first object id picks the branch in AdministerAsync and
		/// HandleDoubleApprovalAdministration. It is also passed to the repository updates and to
		/// the double-approval route.
		/// </summary>
		private HiXObjectReference ScanTypeId { get; }

		/// <summary>
		/// Set once from the constructor argument, so a later replacement of CurrentObject does not
		/// change it.
		/// </summary>
		public AdministrationItem Item { get; }

		public AsyncUICommand ScanCommand { get; private set; }
		public AsyncUICommand DoNotAdministerCommand { get; private set; }
		public AsyncUICommand MoveCommand { get; private set; }
		public AsyncUICommand UndoWithConfirmCommand { get; private set; }
		public AsyncCommand ShowAdministrationOptionsCommand { get; private set; }
		public AsyncUICommand AdministerCommand { get; private set; }
		/// <summary>
		/// Resolved per call by GetPrimaryActionCommand, so one button runs undo for an
		/// administered object and administer otherwise.
		/// </summary>
		public SwitchCommand PrimaryActionCommand { get; private set; }
		public AsyncUICommand ApproveAdministrationCommand { get; private set; }
		public AsyncCommand ShowPrescriptionCommand { get; private set; }
		public AsyncCommand AddNoteCommand { get; private set; }
		public AsyncCommand EditDosageCommand { get; private set; }
		public AsyncUICommand PostAndApproveCommand { get; private set; }

		public AdministrationViewModel(Administration administration, HiXObjectReference locationId, HiXObjectReference scanTypeId) : base(administration)
		{
			Item = administration.AdministrationItem;
			ScanTypeId = scanTypeId;
			_locationId = locationId;

			InitializeCommands();
		}

		private void InitializeCommands()
		{
			ShowPrescriptionCommand = new AsyncCommand(async _ => await ShowPrescriptionAsync().WithActivityIndicatorAsync(this));
			AddNoteCommand = new AsyncCommand(async _ => await AddNoteAsync().WithActivityIndicatorAsync(this));
			// The command parameter is the field being edited, and CanEditDosage also checks it.
			EditDosageCommand = new AsyncCommand(async parameter => await EditDosageAsync(parameter).WithActivityIndicatorAsync(this), CanEditDosage);

			DoNotAdministerCommand = new AsyncUICommand(Strings.DoNotAdministerCommand_Label, "", async _ => await DoNotAdministerAsync().WithActivityIndicatorAsync(this), CanDoNotAdminister);
            MoveCommand = new AsyncUICommand(Strings.MoveCommand_Label, "", async _ => await MoveAsync().WithActivityIndicatorAsync(this), CanMove);
            UndoWithConfirmCommand = new AsyncUICommand(Strings.UndoCommand_Label, string.Empty, async _ => await UndoAsync().WithActivityIndicatorAsync(this), CanUndo);

			// Groups do-not-administer, move and undo into one action sheet with a cancel option.
			ShowAdministrationOptionsCommand = new ActionSheetCommand(Strings.ShowAdministrationOptionsCommand_Label, string.Empty, string.Empty, Strings.Cancel_Label,
				DoNotAdministerCommand, MoveCommand, UndoWithConfirmCommand);

			AdministerCommand = new AsyncUICommand(Strings.AdministerCommand_Label, string.Empty, async _ => await AdministerAsync().WithActivityIndicatorAsync(this), CanAdminister);

			PrimaryActionCommand = new SwitchCommand(GetPrimaryActionCommand);
		}

		private ICommand GetPrimaryActionCommand(object parameter)
		{
			if (CurrentObject.IsAdministered)
			{
				return UndoWithConfirmCommand;
			}

			return AdministerCommand;
		}

		private bool CanAdminister(object parameter)
		{
			return AdministrationController.CanAdminister(CurrentObject);
		}

		private async Task AdministerAsync()
		{
			Administration administration;
			// With this id, administering goes through the ShowAdministrationScan route and uses
			// the Administration it returns, instead of a direct repository update.
			if (ScanTypeId.ObjectIds.First() == "N") //"N" = niet scannen
			{
				administration = await ActionLink.ExecuteAsync<Administration>(nameof(AdministrationController).ToControllerPrefix() + "/" + nameof(AdministrationController.ShowAdministrationScan), CurrentObject);
			}
			else if (CurrentObject.CanExecuteCommand("Commands.Administration.DoubleApprovalRequired"))
			{
				// Reached only when the scan type id is not "N" and CurrentObject allows the
				// double-approval command.
				administration = await HandleDoubleApprovalAdministration();
			}
			else
			{
				administration = await AdministerAdministration();
			}

			// A null from any branch, such as a cancelled route or a failed post, leaves the view
			// open without committing.
			if (administration != null)
			{
				await CommitAndCloseAsync();
			}
		}

		private async Task<Administration> HandleDoubleApprovalAdministration()
		{
			Administration administration;
			// The object is administered directly only when the scan type id is "B" and the
			// with-scan command is allowed. Otherwise the fields are posted first and the
			// double-approval code view is shown.
			if (ScanTypeId.ObjectIds.First() == "B" && CurrentObject.CanExecuteCommand("Commands.Administration.AdministerWithScan"))
			{
				administration = await AdministerAdministration();
			}
			else
			{
				administration = await PostAndNavigateToDoubleApprovalCodeView();
			}

			return administration;
		}

		private async Task<Administration> PostAndNavigateToDoubleApprovalCodeView()
		{
			// The current fields are posted before the code view opens. If the post returns null,
			// the route is skipped and AdministerAsync does not commit.
			var posted = await PostAdministrationFields();

			if (posted == null)
			{
				return null;
			}

			return await ActionLink.ExecuteAsync<Administration>(nameof(AdministrationController).ToControllerPrefix() + "/" + nameof(AdministrationController.ShowAdministrationDoubleApprovalCode), CurrentObject, ScanTypeId);
		}

		private bool CanEditDosage(object parameter)
		{
			// A null parameter passes the field check, so the command then depends only on
			// CanAdminister. A read-only field disables it.
			return CanAdminister(parameter) && (parameter == null || !((IObjectModelField)parameter).IsReadOnly);
		}

		private async Task EditDosageAsync(object parameter)
		{
			var field = (IObjectModelField)parameter;
			// Kept so the picker's result can be compared with it.
			var currentValue = field.ValueAs<double?>();

			var newValue = await ActionLink.ExecuteAsync<double?>(nameof(AdministrationController).ToControllerPrefix() + "/" + nameof(AdministrationController.ShowEditAdministrationDosage), CurrentObject, field);

			// An unchanged value, or a cancelled picker (null), is ignored, so there is no local
			// change and no server call.
			if (newValue == null || newValue == currentValue)
			{
				return;
			}
			// For non-infusion administrations the new value is only written to the field, with no
			// server call here.
			if (!CurrentObject.IsInfusionType)
			{
				field.Value = newValue.Value;
				return;
			}
			//Hier moet de methode UpdateInfusionAdministration gebruikt worden
			Administration posted = await UpdateInfusionAdministrationAsync(CurrentObject, field, newValue.Value);
			if (posted == null)
			{
				return;
			}
            posted.AdministrationItem = CurrentObject.AdministrationItem; // Server does not return this field.
            posted.BatchNumber = CurrentObject.BatchNumber; // Server does not return this field.
            // Carried over like the two values above, so the scan description survives replacing
            // CurrentObject.
            posted.BarcodeParseResultDescription = CurrentObject.BarcodeParseResultDescription;
			// The server's response replaces the whole object once the three carried-over values
			// are restored.
			CurrentObject = posted;
		}

		private static async Task<Administration> UpdateInfusionAdministrationAsync(Administration administration, IObjectModelField field, double newValue)
		{
			double? newRate = null;
			double? newDosage = null;
			double? newTotalDosage = null;
			double? newVolume = null;

			// Exactly one of the four new values is set, chosen by the edited field's name. For
			// example, editing "Rate" to 50 sends newRate 50 with null dosage, total dosage and
			// volume. Any other field name throws NotImplementedException.
			switch (field.FieldName)
			{
				case "Rate":
					newRate = newValue;
					break;
				case "Dosage":
					newDosage = newValue;
					break;
				case "TotalDosage":
					newTotalDosage = newValue;
					break;
				case "Volume":
					newVolume = newValue;
					break;
				default:
					throw new System.NotImplementedException();
			}

			// The OriginalValue of all four infusion fields is sent alongside the new values.
			return await AdministrationRepository.Instance.UpdateInfusionAdministration(
				administration.ObjectId,
				(double?)administration["Rate"].OriginalValue, (double?)administration["Dosage"].OriginalValue, (double?)administration["TotalDosage"].OriginalValue, (double?)administration["Volume"].OriginalValue,
				newRate, newDosage, newTotalDosage, newVolume
			).ExecuteAsync();
		}

		private bool CanDoNotAdminister(object parameter)
		{
			return AdministrationController.CanDoNotAdminister(CurrentObject);
		}

		private async Task DoNotAdministerAsync()
		{
			// The current local time is sent as the moment of the not-administered update.
			var administration = await AdministrationRepository.Instance.UpdateAdministrationAsNotAdministered(CurrentObject.ObjectId, System.DateTime.Now).ExecuteAsync();

			if (administration == null)
			{
				// User cancelled 'not administered' action and requested a discard.
				await DiscardAndCloseAsync();
				return;
			}
			
			await CommitAndCloseAsync();
		}

		private bool CanMove(object parameter)
		{
			return AdministrationController.CanMove(CurrentObject);
		}

		private async Task MoveAsync()
		{
			var administration = await ActionLink.ExecuteAsync<Administration>(nameof(AdministrationController).ToControllerPrefix() + "/" + nameof(AdministrationController.ShowMoveAdministration), CurrentObject);

			if (administration == null)
			{
				return;
			}
			
			await CommitAndCloseAsync();
		}

		private bool CanUndo(object parameter)
		{
			return AdministrationController.CanUndo(CurrentObject);
		}

		private async Task UndoAsync()
		{
			// Nothing is sent to the server unless the user confirms this alert.
			var confirmation = await NavigationService.DisplayAlertAsync(Strings.UndoCommand_Label, Strings.UndoCommandSure_Label, Strings.UndoAdministrationAlert_Yes, Strings.UndoAdministrationAlert_No);
			if (!confirmation)
			{
				return;
			}

			var undoneSuccess = await AdministrationRepository.Instance.UndoAdministration(CurrentObject.ObjectId).ExecuteAsync();

			// When the undo call returns false, the view stays open and nothing is committed.
			if (undoneSuccess)
			{
				await CommitAndCloseAsync();
			}
		}

		private async Task ShowPrescriptionAsync()
		{
			// The patient comes from the IPatientAuthorizationService registered with
			// ServiceLocator.Default and goes to the route with the prescription's id.
			var patient = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;

			await ActionLink.ExecuteAsync(nameof(PrescriptionController).ToControllerPrefix() + "/" + nameof(PrescriptionController.GetAndShowPrescription),
				patient, CurrentObject.Prescription.ObjectId);
		}
		
		private async Task AddNoteAsync()
		{
			// Motivations for the location are loaded first and offered as ObjectModel items in
			// the free-input picker.
			var motivationsResult = await AdministrationRepository.Instance.GetAdministrationMotivationsForLocation(_locationId).ExecuteAsync();

			var notes = await ActionLink.ExecuteAsync<string>(nameof(AdministrationController).ToControllerPrefix() + "/" + nameof(AdministrationController.ShowFreeInputPicker), motivationsResult.Result.Cast<ObjectModel>());
            // A null from the picker means no note is sent.
            if (notes == null)
			{
				return;
			}
			
			var administration = (Administration)await AdministrationRepository.Instance.AddAdministrationNote(CurrentObject.ObjectId, notes).ExecuteAsync();
			if (administration == null)
			{
				return;
			}

			// Only the notes are copied from the response into CurrentObject, and
			// RaisePropertyChanged then notifies bindings of CurrentObject.
			CurrentObject.AdministrationNotes = administration.AdministrationNotes;
			RaisePropertyChanged(nameof(CurrentObject));
		}

		private async Task<Administration> PostAdministrationFields()
		{
			// Infusions post rate, dosage, total dosage and volume. Other administrations post
			// only Amount.
			if (CurrentObject.IsInfusionType)
			{
				return await AdministrationRepository.Instance.PostInfusionAdministrationFields(CurrentObject.ObjectId, CurrentObject.Rate, CurrentObject.Dosage, CurrentObject.TotalDosage, CurrentObject.Volume).ExecuteAsync();
			}

			return await AdministrationRepository.Instance.PostAdministrationFields(CurrentObject.ObjectId, CurrentObject.Amount).ExecuteAsync();
		}

		private async Task<Administration> AdministerAdministration()
		{
			// Both branches stamp System.DateTime.Now and send the batch number, scan type and
			// barcode description. Infusions send the four infusion values in place of Amount.
			if (CurrentObject.IsInfusionType)
			{
				return await AdministrationRepository.Instance.UpdateInfusionAdministrationAsAdministered(CurrentObject.ObjectId, administrationDateTime: System.DateTime.Now, rate: CurrentObject.Rate,
					dosage: CurrentObject.Dosage, totalDosage: CurrentObject.TotalDosage, volume: CurrentObject.Volume,
					batchNumber: CurrentObject.BatchNumber, scanTypeId: ScanTypeId, barcodeParseResultDescription: CurrentObject.BarcodeParseResultDescription).ExecuteAsync();
			}

			return await AdministrationRepository.Instance.UpdateAdministrationAsAdministered(CurrentObject.ObjectId, System.DateTime.Now, CurrentObject.Amount, CurrentObject.BatchNumber,
				ScanTypeId, CurrentObject.BarcodeParseResultDescription).ExecuteAsync();
		}
	}
}
