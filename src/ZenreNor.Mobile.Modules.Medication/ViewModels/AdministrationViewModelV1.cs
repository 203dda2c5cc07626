/*
 * Backs one medication administration screen: it wraps an Administration, builds the commands the
 * screen binds to, and runs each action either against AdministrationRepository or through
 * ActionLink to AdministrationController routes. Each Can* predicate hands CurrentObject to the
 * matching AdministrationController check. Administer, move, undo and do-not-administer call
 * CommitAndCloseAsync when they get a usable result. Do-not-administer is the only action that
 * calls DiscardAndCloseAsync, which it does on a null result. The scan type reference given at
 * construction picks the administering path and is also sent with administered updates. Infusion
 * dosage edits go to the server, and the returned Administration replaces CurrentObject.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Medication.Controllers;
using ZenreNor.Mobile.Modules.Medication.Core;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;
using NotImplementedException = System.NotImplementedException;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    /// <summary>
    /// View model to manage administrations.
    /// </summary>
    public class AdministrationViewModelV1 : ObjectViewModel<Administration>
    {
        /// <summary>
        /// Location reference, read only when fetching the motivation list offered while adding a
        /// note.
        /// </summary>
        private readonly HiXObjectReference _locationId;
        /// <summary>
        /// Scan type reference: its first ObjectId chooses the administering path, and the whole
        /// reference is passed to administered updates and to the double approval code route.
        /// </summary>
        private HiXObjectReference _scanTypeId { get; }

        /// <summary>
        /// View model for administration item
        /// </summary>
        public AdministrationItem Item { get; }

        /// <summary>
        /// Command to Scan administration
        /// </summary>
        public AsyncUICommand ScanCommand { get; private set; }

        /// <summary>
        /// Command to do not administrate
        /// </summary>
        public AsyncUICommand DoNotAdministerCommand { get; private set; }

        /// <summary>
        /// Command to move administration
        /// </summary>
        public AsyncUICommand MoveCommand { get; private set; }

        /// <summary>
        /// Command to undo administration with confirmation
        /// </summary>
        public AsyncUICommand UndoWithConfirmCommand { get; private set; }

        /// <summary>
        /// Command for showing all administration options
        /// </summary>
        public AsyncCommand ShowAdministrationOptionsCommand { get; private set; }

        /// <summary>
        /// Command to administer drug
        /// </summary>
        public AsyncUICommand AdministerCommand { get; private set; }

        /// <summary>
        /// Determines the primary action of this administration.
        /// When the administration is administered this will be an Undo administration option
        /// Otherwise this will be the administering
        /// </summary>
        public SwitchCommand PrimaryActionCommand { get; private set; }

        /// <summary>
        /// Command to approve administration
        /// </summary>
        public AsyncUICommand ApproveAdministrationCommand { get; private set; }

        /// <summary>
        /// Command to show prescription of administration.
        /// </summary>
        public AsyncCommand ShowPrescriptionCommand { get; private set; }

        /// <summary>
        /// Command to show dialogue to add administration note.
        /// </summary>
        public AsyncCommand AddNoteCommand { get; private set; }

        /// <summary>
        /// Command to edit the administered dosage.
        /// </summary>
        public AsyncCommand EditDosageCommand { get; private set; }

        /// <summary>
        /// Command to post, commit and close the current page
        /// </summary>
        public AsyncUICommand PostAndApproveCommand { get; private set; }

        /// <summary>
        /// Item is read from the administration once and never reassigned. The commands are built
        /// last because their handlers read the two stored references.
        /// </summary>
        public AdministrationViewModelV1(Administration administration, HiXObjectReference locationId, HiXObjectReference scanTypeId) : base(administration)
        {
            Item = administration.AdministrationItem;
            _scanTypeId = scanTypeId;
            _locationId = locationId;
            InitializeCommands();
        }

        /// <summary>
        /// Every handler runs inside WithActivityIndicatorAsync with this view model.
        /// ShowAdministrationOptionsCommand is built after the three commands it lists because it
        /// receives their current references, which would still be null before those assignments.
        /// </summary>
        private void InitializeCommands()
        {
            ShowPrescriptionCommand = new AsyncCommand(async _ =>
            {
                await ShowPrescriptionAsync().WithActivityIndicatorAsync(this);
            });

            AddNoteCommand = new AsyncCommand(async _ =>
            {
                await AddNoteAsync().WithActivityIndicatorAsync(this);
            });

            // CanEditDosage receives the bound field as its parameter, so a read-only field
            // disables the command.
            EditDosageCommand = new AsyncCommand(async parameter =>
            {
                await EditDosageAsync(parameter).WithActivityIndicatorAsync(this);
            }, CanEditDosage);

            DoNotAdministerCommand = new AsyncUICommand(Strings.DoNotAdministerCommand_Label, "",
                async _ => { await DoNotAdministerAsync().WithActivityIndicatorAsync(this); },
                CanDoNotAdminister);

            MoveCommand = new AsyncUICommand(Strings.MoveCommand_Label, "",
                async _ => { await MoveAsync().WithActivityIndicatorAsync(this); },
                CanMove);

            UndoWithConfirmCommand = new AsyncUICommand(Strings.UndoCommand_Label, string.Empty,
                async _ => { await UndoAsync().WithActivityIndicatorAsync(this); },
                CanUndo);

            // An ActionSheetCommand is stored in an AsyncCommand-typed property. It gets a label,
            // two empty strings, a cancel label, and then the do-not-administer, move and undo
            // commands in that order.
            ShowAdministrationOptionsCommand = new ActionSheetCommand(Strings.ShowAdministrationOptionsCommand_Label, string.Empty,
                string.Empty, Strings.Cancel_Label,
                DoNotAdministerCommand,
                MoveCommand,
                UndoWithConfirmCommand);

            AdministerCommand = new AsyncUICommand(Strings.AdministerCommand_Label, string.Empty,
                async _ => { await AdministerAsync().WithActivityIndicatorAsync(this); }, CanAdminister);

            // The target command is resolved on each call instead of being fixed, so it follows
            // the IsAdministered state of whatever CurrentObject is at that moment.
            PrimaryActionCommand = new SwitchCommand(GetPrimaryActionCommand);
        }

        private ICommand GetPrimaryActionCommand(object parameter)
        {
            // For example, an administered object yields UndoWithConfirmCommand, and any other
            // object yields AdministerCommand.
            return CurrentObject.IsAdministered ? UndoWithConfirmCommand : AdministerCommand;
        }

        private bool CanAdminister(object parameter)
        {
            return AdministrationController.CanAdminister(CurrentObject);
        }

        /// <summary>
        /// The three paths are tried in priority order. Scan type "N" comes first, whatever the
        /// double approval state. Double approval comes next, when the object allows that command.
        /// Otherwise a direct administered update is sent. A null result from any path leaves the
        /// screen open without committing.
        /// </summary>
        private async Task AdministerAsync()
        {
            Administration result;
            // First() needs the scan type reference to hold at least one id; an empty list throws
            // here.
            if (_scanTypeId.ObjectIds.First() == "N")
            {
                result = await ActionLink.ExecuteAsync<Administration>($"{"AdministrationController".ToControllerPrefix()}/ShowAdministrationScan", CurrentObject);
            }
            else if (CurrentObject.CanExecuteCommand("Commands.Administration.DoubleApprovalRequired"))
            {
                result = await HandleDoubleApprovalAdministration();
            }
            else
            {
                result = await AdministerAdministration();
            }

            if (result != null)
            {
                await CommitAndCloseAsync();
            }
        }

        /// <summary>
        /// Double approval skips the code view only when the scan type is "B" and the object allows
        /// administering with scan. For example, "B" without that command, or any other scan type,
        /// goes to the code view.
        /// </summary>
        private async Task<Administration> HandleDoubleApprovalAdministration()
        {
            Administration result;

            bool hasScanType = _scanTypeId.ObjectIds.First() == "B";
            bool isAdministeringWithScan = CurrentObject.CanExecuteCommand("Commands.Administration.AdministerWithScan");

            if (hasScanType && isAdministeringWithScan)
            {
                result = await AdministerAdministration();
            }
            else
            {
                result = await PostAndNavigateToDoubleApprovalCodeView();
            }

            return result;
        }

        /// <summary>
        /// The edited fields are posted before routing to the code view. A null post result stops
        /// here, so the code view is reached only after a post that returned an administration.
        /// </summary>
        private async Task<Administration> PostAndNavigateToDoubleApprovalCodeView() 
        {
            var postedAdministration = await PostAdministrationFields();
            if (postedAdministration == null)
            {
                return null;
            }

            return await ActionLink.ExecuteAsync<Administration>(
                $"{"AdministrationController".ToControllerPrefix()}/ShowAdministrationDoubleApprovalCode",
                CurrentObject, _scanTypeId);
        }

        private bool CanEditDosage(object parameter)
        {
            bool canAdminister = CanAdminister(parameter);
            // A null parameter counts as editable. Any other parameter must be an
            // IObjectModelField, or the cast throws.
            bool canParameterBeEdited = parameter == null || !((IObjectModelField)parameter).IsReadOnly;

            return canAdminister && canParameterBeEdited;
        }

        private async Task EditDosageAsync(object parameter)
        {
            var field = (IObjectModelField)parameter;

            double? currentValue = field.ValueAs<double?>();
            double? newValue = await ActionLink.ExecuteAsync<double?>(
                $"{"AdministrationController".ToControllerPrefix()}/ShowEditAdministrationDosage", CurrentObject, field);

            // The picker result is compared with the field's own value. When they match, or the
            // picker was cancelled (null), nothing is written or sent.
            if (newValue == null || newValue == currentValue)
            {
                return;
            }

            // For a non-infusion administration the new value is only set on the local field; no
            // repository call is made here.
            if (!CurrentObject.IsInfusionType)
            {
                field.Value = newValue.Value;
                return;
            }

            // For infusions the change goes to the repository. A null response leaves both the
            // field and CurrentObject as they were.
            var updatedAdministration =
                await UpdateInfusionAdministrationAsync(CurrentObject, field, newValue.Value);

            if (updatedAdministration == null)
            {
                return;
            }

            // These three values are copied from the current object before the swap, so the item,
            // batch number and barcode description survive the replacement whatever the response
            // holds.
            updatedAdministration.AdministrationItem = CurrentObject.AdministrationItem;
            updatedAdministration.BatchNumber = CurrentObject.BatchNumber;
            updatedAdministration.BarcodeParseResultDescription = CurrentObject.BarcodeParseResultDescription;

            CurrentObject = updatedAdministration;
        }

        /// <summary>
        /// Exactly one of the four new values is set, chosen by field name, and the rest stay null.
        /// For example, editing Volume to 250 sends the four original values plus newVolume 250,
        /// with the other new values null.
        /// </summary>
        private static async Task<Administration> UpdateInfusionAdministrationAsync(
            Administration administration, IObjectModelField field, double newDosage)
        {
            double? newRate = null;
            double? newDosageInBaseUnit = null;
            double? newTotalDosageInBaseUnit = null;
            double? newVolume = null;

            switch (field.FieldName)
            {
                case "Rate":
                    newRate = newDosage;
                    break;
                case "Dosage":
                    newDosageInBaseUnit = newDosage;
                    break;
                case "TotalDosage":
                    newTotalDosageInBaseUnit = newDosage;
                    break;
                case "Volume":
                    newVolume = newDosage;
                    break;
                default:
                    // Any field name other than Rate, Dosage, TotalDosage or Volume throws.
                    throw new NotImplementedException();
            }

            // OriginalValue is read instead of Value, so the values sent are the ones from before
            // any local edit.
            return (Administration)await AdministrationRepository.Instance.UpdateInfusionAdministration(
                administration.ObjectId,
                (double?)administration["Rate"].OriginalValue,
                (double?)administration["Dosage"].OriginalValue,
                (double?)administration["TotalDosage"].OriginalValue,
                (double?)administration["Volume"].OriginalValue,
                newRate, newDosageInBaseUnit, newTotalDosageInBaseUnit, newVolume).ExecuteAsync();
        }

        private bool CanDoNotAdminister(object parameter)
        {
            return AdministrationController.CanDoNotAdminister(CurrentObject);
        }

        /// <summary>
        /// The repository call is stamped with the device's local time. A null result leads to
        /// DiscardAndCloseAsync, and anything else leads to CommitAndCloseAsync.
        /// </summary>
        private async Task DoNotAdministerAsync()
        {
            var result =
                await AdministrationRepository.Instance.UpdateAdministrationAsNotAdministered(CurrentObject.ObjectId, DateTime.Now).ExecuteAsync();
            if (result == null)
            {
                await DiscardAndCloseAsync();
            }
            else
            {
                await CommitAndCloseAsync();
            }
        }

        private bool CanMove(object parameter)
        {
            return AdministrationController.CanMove(CurrentObject);
        }

        /// <summary>
        /// A null result from the move route leaves the screen open. A returned administration
        /// commits and closes.
        /// </summary>
        private async Task MoveAsync()
        {
            var result = await ActionLink.ExecuteAsync<Administration>(
                $"{"AdministrationController".ToControllerPrefix()}/ShowMoveAdministration",
                CurrentObject);

            if (result == null)
            {
                return;
            }

            await CommitAndCloseAsync();
        }

        private bool CanUndo(object parameter)
        {
            return AdministrationController.CanUndo(CurrentObject);
        }

        /// <summary>
        /// Only an explicit true from the alert goes on; false and null both return without calling
        /// the repository. A false undo result leaves the screen open.
        /// </summary>
        private async Task UndoAsync()
        {
            bool? confirmation = await NavigationService.DisplayAlertAsync(Strings.UndoCommand_Label,
                Strings.UndoCommandSure_Label, Strings.UndoAdministrationAlert_Yes, Strings.UndoAdministrationAlert_No);

            if (confirmation != true)
            {
                return;
            }

            bool result = (bool)await AdministrationRepository.Instance.UndoAdministration(CurrentObject.ObjectId).ExecuteAsync();

            if (result)
            {
                await CommitAndCloseAsync();
            }
        }

        /// <summary>
        /// The prescription is fetched again by the id held on CurrentObject.Prescription. It is
        /// then passed as the third ActionLink argument, with null as the second. A null fetch
        /// shows nothing.
        /// </summary>
        private async Task ShowPrescriptionAsync()
        {
            var prescription = (PrescriptionModel)await PrescriptionRepository.Instance.GetMedicationPrescription(CurrentObject.Prescription.ObjectId).ExecuteAsync();
            if (prescription == null)
            {
                return;
            }

            await ActionLink.ExecuteAsync("PrescriptionController".ToControllerPrefix() + "/ShowPrescription", null, prescription);
        }

        /// <summary>
        /// Motivations for the location are fetched first and handed to the free input picker as
        /// ObjectModel items. Null text stops here. Otherwise the note is sent, and only the
        /// returned AdministrationNotes are copied onto the current object, so its other local
        /// edits stay in place.
        /// </summary>
        private async Task AddNoteAsync()
        {
            var result = await AdministrationRepository.Instance.GetAdministrationMotivationsForLocation(_locationId).ExecuteAsync();

            string enteredText = await ActionLink.ExecuteAsync<string>(
                $"{"AdministrationController".ToControllerPrefix()}/ShowFreeInputPicker",
                result.Result.Cast<ObjectModel>());

            if (enteredText == null)
            {
                return;
            }

            var administration = (Administration)await AdministrationRepository.Instance.AddAdministrationNote(
                CurrentObject.ObjectId,
                enteredText).ExecuteAsync();

            if (administration == null)
            {
                return;
            }

            CurrentObject.AdministrationNotes = administration.AdministrationNotes;
            // Raised by hand because CurrentObject itself is not reassigned here, only one of its
            // properties.
            RaisePropertyChanged(nameof(CurrentObject));
        }

        /// <summary>
        /// Infusions post rate, dosage, total dosage and volume; other administrations post only
        /// Amount. Unlike AdministerAdministration, no time, batch number or scan data is sent.
        /// </summary>
        private async Task<Administration> PostAdministrationFields()
        {
            if (CurrentObject.IsInfusionType)
            {
                return (Administration) await AdministrationRepository.Instance.PostInfusionAdministrationFields(
                    CurrentObject.ObjectId, CurrentObject.Rate,
                    CurrentObject.Dosage, CurrentObject.TotalDosage, CurrentObject.Volume).ExecuteAsync();
            }

            return (Administration)await AdministrationRepository.Instance
                .PostAdministrationFields(CurrentObject.ObjectId, CurrentObject.Amount).ExecuteAsync();
        }

        /// <summary>
        /// Both branches stamp DateTime.Now and send the batch number, scan type reference and
        /// barcode description. Infusions add their four infusion values, and other administrations
        /// send Amount.
        /// </summary>
        private async Task<Administration> AdministerAdministration()
        {
            if (CurrentObject.IsInfusionType)
            {
                return (Administration)await AdministrationRepository.Instance.UpdateInfusionAdministrationAsAdministered(CurrentObject.ObjectId, DateTime.Now,
                    CurrentObject.Rate, CurrentObject.Dosage, CurrentObject.TotalDosage, CurrentObject.Volume, CurrentObject.BatchNumber, _scanTypeId, CurrentObject.BarcodeParseResultDescription).ExecuteAsync();
            }

            return (Administration)await AdministrationRepository.Instance.UpdateAdministrationAsAdministered(CurrentObject.ObjectId, DateTime.Now, CurrentObject.Amount, CurrentObject.BatchNumber, _scanTypeId, CurrentObject.BarcodeParseResultDescription).ExecuteAsync();
        }
    }
}
