/*
 * Edits a prescription draft stored on the server. Each field change goes through AlterFieldValue
 * as its own repository call on the draft's ObjectId, and the call returns the updated draft.
 * Warnings are shown and handled through controller actions; a handled warning comes back as a new
 * draft that replaces the editable model. Validation needs a valid draft handling text on every
 * warning and no field change still in progress. Commit turns the draft into a prescription and
 * reports failure with a toast.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.ViewModels.Base;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.Mobile.Core.Extensions;
using System.Windows.Input;
using ZenreNor.Mobile.Modules.Medication.Controllers;
using System.Linq;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.Mobile.Modules.Medication.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    public class PrescriptionEditViewModel : MedicationEditObjectViewModel<EditablePrescription>
    {
        public ICommand ShowWarningPrescriptionTextCommand { get; }
        public ICommand DispatchWarningCommand { get; }

        public PrescriptionEditViewModel(EditablePrescription currentObject) : base(currentObject)
        {
            Mode = ViewModelMode.New;

            // Both commands take the warning they act on as their parameter.
            ShowWarningPrescriptionTextCommand = new AsyncCommand(ShowWarningPrescriptionText);
            DispatchWarningCommand = new AsyncCommand(HandleWarning);
        }

        private async Task ShowWarningPrescriptionText(object warning)
        {
            await ActionLink.ExecuteAsync(ActionController.CreateUri<PrescriptionController>(nameof(PrescriptionController.ShowWarningPrescriptionText)), warning).WithActivityIndicatorAsync(this);
        }

        private async Task HandleWarning(object warning)
        {
            // The controller action gets the whole current draft together with the warning. A null
            // result leaves the editable model unchanged.
            var result = await ActionLink.ExecuteAsync<EditablePrescription>(ActionController.CreateUri<PrescriptionController>(nameof(PrescriptionController.HandleWarningText)), EditableObjectModel, warning).WithActivityIndicatorAsync(this);

            if (result != null)
            {
                UpdateEditableObjectModel(result);
            }
        }

        protected override Task<ValidationResult> ValidateAsync()
        {
            // Missing warning texts are checked first, so their message wins over the
            // update-in-progress message.
            if (EditableObjectModel.Warnings.All(warning => warning.IsDraftHandlingTextValid) == false)
            {
                return Task.FromResult(ValidationResult.CreateError(Strings.Prescription_Validation_RequiredWarnings));
            }
            else if (IsValueChanging == true)
            {
                return Task.FromResult(ValidationResult.CreateError(Strings.ServiceCall_Message_Updating));
            }

            return Task.FromResult(ValidationResult.CreateValid());
        }

        public override async Task<EditablePrescription> CommitEditableObjectAsync()
        {
            var prescription = await PrescriptionDraftRepository.Instance.AddPrescriptionFromPrescriptionDraft(EditableObjectModel.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this);

            // The call result is returned even when Result is null. Only the toast signals the
            // failure here.
            if (prescription.Result == null)
            {
                await NavigationService.ShowToastAsync(Strings.ServiceCall_Post_Error_Prescription, true, 4000);
            }

            return prescription;
        }


        protected override object DetermineCommitResult()
        {
            return true;
        }

        protected override object DetermineDiscardResult()
        {
            return false;
        }

        public override async Task<EditablePrescription> AlterFieldValue(IObjectModelField field)
        {
            // The field name picks the repository call. Each call passes the draft's ObjectId and
            // the new value and returns the draft as the server sent it back.
            switch (field.FieldName)
            {
                case "StartDate":
                    return await PrescriptionDraftRepository.Instance.AlterStartDate(EditableObjectModel.ObjectId, field.ValueAs<System.DateTime>()).ExecuteAsync();
                case "StartTime":
                    return await PrescriptionDraftRepository.Instance.AlterStartTime(EditableObjectModel.ObjectId, field.ValueAs<System.DateTime>()).ExecuteAsync();
                case "StopDate":
                    return await PrescriptionDraftRepository.Instance.AlterStopDate(EditableObjectModel.ObjectId, field.ValueAs<System.DateTime>()).ExecuteAsync();
                case "StopTime":
                    return await PrescriptionDraftRepository.Instance.AlterStopTime(EditableObjectModel.ObjectId, field.ValueAs<System.DateTime>()).ExecuteAsync();
                case "AsNeeded":
                    return await PrescriptionDraftRepository.Instance.AlterAsNeeded(EditableObjectModel.ObjectId, field.ValueAs<bool>()).ExecuteAsync();
                case "FrequencyAmount":
                    // A cleared numeric field becomes 0 through GetValueOrDefault. For example, an
                    // emptied frequency sends 0 with the schema's current frequency unit.
                    return await PrescriptionDraftRepository.Instance.AlterFrequency(EditableObjectModel.ObjectId, field.ValueAs<System.Nullable<double>>().GetValueOrDefault(), EditableObjectModel.Schema.Frequency.Unit.ObjectId).ExecuteAsync();
                case "DosageAmount":
                    return await PrescriptionDraftRepository.Instance.AlterDosage(EditableObjectModel.ObjectId, field.ValueAs<System.Nullable<double>>().GetValueOrDefault()).ExecuteAsync();
                case "Note":
                    return await PrescriptionDraftRepository.Instance.AlterNote(EditableObjectModel.ObjectId, field.ValueAs<string>()).ExecuteAsync();
                case "DosageParameterAmount":
                    return await PrescriptionDraftRepository.Instance.AlterParameterDosageAmount(EditableObjectModel.ObjectId, field.ValueAs<System.Nullable<double>>().GetValueOrDefault()).ExecuteAsync();
                case "DBC":
                    // Clearing the selection sends a fixed reference in place of null; the
                    // indication case below works the same way.
                    return await PrescriptionDraftRepository.Instance.AlterDbc(EditableObjectModel.ObjectId, (field.ValueAs<ObjectModel>() == null ? new HiXObjectReference("EPISODE_DBCPER") : field.ValueAs<ObjectModel>().ObjectId)).ExecuteAsync();
                case "SupplementalProductIndication":
                    return await PrescriptionDraftRepository.Instance.AlterSupplementalProductIndication(EditableObjectModel.ObjectId, (field.ValueAs<ObjectModel>() == null ? new HiXObjectReference("ZINDEX_132") : field.ValueAs<ObjectModel>().ObjectId)).ExecuteAsync();
                case "ExpensiveMedicineCustomIndication":
                    return await PrescriptionDraftRepository.Instance.AlterExpensiveMedicineCustomIndication(EditableObjectModel.ObjectId, field.ValueAs<string>()).ExecuteAsync();
                default:
                    // Unknown field names make no server call and return null.
                    return null;
            }
        } 
    }
}
