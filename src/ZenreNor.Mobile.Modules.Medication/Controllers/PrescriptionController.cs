using System;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Controllers.Base;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Publics;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.Mobile.Modules.Medication.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Controllers
{
    /// <summary>
    /// Controller containing actions that involve medication prescriptions.
    /// </summary>
    [LogicClassId("MEDICAT_RECDEEL")]
    public partial class PrescriptionController : MedicationBaseController
    {
        #region Views and Actions

        /// <summary>
        /// View used to show the content of a prescription to a HCP.
        /// </summary>
        public async Task<ViewResult> PrescriptionView(IPatientInfo patient, PrescriptionModel prescription)
        {
            // Asks at open time whether the server supports supplemental product indications; the
            // answer decides which view model version backs this view.
            bool isSupplementalProductIndicationAvailable = await MedicationCompatibilityChecks
                .IsSupplementalProductIndicationAvailable();
            
            // Servers without supplemental product indications get the V1 view and view model.
            // Both variants take the same patient and prescription arguments.
            if (isSupplementalProductIndicationAvailable == false)
                return new ViewResult<IPrescriptionViewV1>(() => new PrescriptionViewModelV1(patient, prescription));

            return new ViewResult<IPrescriptionView>(() => new PrescriptionViewModel(patient, prescription));
        }

        /// <summary>
        /// Show the prescription to a HCP in a modal window.
        /// </summary>
        [ShowView(Mode = ShowViewMode.Modal)]
        public ShowViewResult<bool> ShowPrescription(IPatientInfo patient, IPrescriptionModel prescription)
        {
            // The route is built from the controller name plus the view method name, so renaming
            // PrescriptionView breaks this link. The modal returns a bool to the caller.
            return new ShowViewResult<bool>(Name + "/" + nameof(PrescriptionView), patient, prescription);
        }

        /// <summary>
        /// Action to show all prescriptions in a standalone tab.
        /// </summary>
        [ActionText("Application/Medication_Title")]
        [ActionImage("{60870FAB-1795-4BBC-A432-7F0C0F6F577E}")]
        public async Task<ViewResult> PrescriptionsView(IPatientInfo patient, IServiceCaller prescriptionsCountServiceCaller)
        {
            bool isSupplementalProductIndicationAvailable = await MedicationCompatibilityChecks
                .IsSupplementalProductIndicationAvailable();
            
            // Feature checks are tried from oldest to newest. Without supplemental indications V1
            // is used, whatever the result of the second check.
            if (isSupplementalProductIndicationAvailable == false)
                return new ViewResult<IPrescriptionsViewV1>(() => new PrescriptionsViewModelV1(patient, prescriptionsCountServiceCaller));
            
            // Despite its name, this flag holds whether adding a prescription draft from a
            // template is available. When it is false, the V2 list is shown, which sits between V1
            // and the full view.
            bool isStoppingAllowed = await MedicationCompatibilityChecks
                .IsAddPrescriptionDraftFromTemplateAvailable();
            
            if (isStoppingAllowed == false)
                return new ViewResult<IPrescriptionsViewV2>(() => new PrescriptionsViewModelV2(patient, prescriptionsCountServiceCaller));

            return new ViewResult<IPrescriptionsView>(() => new PrescriptionsViewModel(patient, prescriptionsCountServiceCaller));
        }

        /// <summary>
        /// Show all prescriptions in a standalone tab.
        /// </summary>
        public ShowViewResult ShowPrescriptions(IPatientInfo patient, IServiceCaller prescriptionsCountServiceCaller)
        {
            // The count service caller is handed through to the view model, so the tab can report
            // the number of prescriptions.
            return new ShowViewResult(Name + "/" + nameof(PrescriptionsView), patient, prescriptionsCountServiceCaller);
        }

        /// <summary>
        /// View used to stop a prescription of a patient.
        /// </summary>
        public ViewResult PatientMedicationStopView(IPatientInfo patient, IPrescriptionModel prescription)
        {
            return new ViewResult<IPatientMedicationStopView>(() => new PatientMedicationStopViewModel(patient, prescription));
        }

        /// <summary>
        /// Show the patient medication stop window in a modal tab.
        /// </summary>
        [ShowView(Mode = ShowViewMode.Modal)]
        public ShowViewResult<bool> ShowPatientMedicationStop(IPatientInfo patient, IPrescriptionModel prescription)
        {
            return new ShowViewResult<bool>(Name + "/" + nameof(PatientMedicationStopView), patient, prescription);
        }

        /// <summary>
        /// The view for listing standard prescription templates to select one from.
        /// </summary>
        [Obsolete("Use PrescriptionTemplateController/ShowPrescriptionTemplates instead.")]
        public ViewResult PrescriptionTemplatesView()
        {
            // Kept only for callers of the old route. New code should go through
            // PrescriptionTemplateController, whose modal returns a concrete
            // PrescriptionTemplateModel.
            return new ViewResult<IPrescriptionTemplatesView>(() => new PrescriptionTemplatesViewModelV1());
        }

        /// <summary>
        /// Shows a modal view for selecting one of the standard prescription templates.
        /// </summary>
        [Obsolete("Use PrescriptionTemplateController/ShowPrescriptionTemplates instead.")]
        [ShowView(Mode = ShowViewMode.Modal)]
        public ShowViewResult<IPrescriptionTemplateModel> ShowPrescriptionTemplates()
        {
            return new ShowViewResult<IPrescriptionTemplateModel>(Name + "/" + nameof(PrescriptionTemplatesView));
        }

        /// <summary>
        /// View used to confirm the creation of a new prescription based on a prescription template.
        /// </summary>
        public async Task<ViewResult> PrescriptionConfirmView(IPatientInfo patient, PrescriptionModel prescription)
        {
            bool isSupplementalProductIndicationAvailable = await MedicationCompatibilityChecks
                .IsSupplementalProductIndicationAvailable();
            
            if (isSupplementalProductIndicationAvailable == false)
                return new ViewResult<IPrescriptionConfirmViewV1>(() => new PrescriptionConfirmViewModelV1(patient, prescription));

            return new ViewResult<IPrescriptionConfirmView>(() => new PrescriptionConfirmViewModel(patient, prescription));
        }

        /// <summary>
        /// Show a view to confirm the creation of a prescription based on a prescription template and returns whether
        /// the prescription has been added to a patient.
        /// </summary>
        [ShowView(Mode = ShowViewMode.Modal)]
        public ShowViewResult<bool> ShowPrescriptionConfirm(IPatientInfo patient, IPrescriptionModel prescription)
        {
            return new ShowViewResult<bool>(Name + "/" + nameof(PrescriptionConfirmView), patient, prescription);
        }

        /// <summary>
        /// View containing the prescriptions that are planned.
        /// </summary>
        public async Task<ViewResult> PlannedPrescriptionsRegionView(IPatientInfo patient)
        {
            bool isSupplementalProductIndicationAvailable = await MedicationCompatibilityChecks
                .IsSupplementalProductIndicationAvailable();
            
            // Both branches return the same IPrescriptionsRegionView interface, so the region host
            // does not depend on the server version.
            if (isSupplementalProductIndicationAvailable == false)
                return new ViewResult<IPrescriptionsRegionView>(() => new PlannedPrescriptionsRegionViewModelV1(patient));

            return new ViewResult<IPrescriptionsRegionView>(
                () => new PlannedPrescriptionsRegionViewModel(patient)
                );
        }

        /// <summary>
        /// Show the planned medication used in the tab.
        /// </summary>
        public ShowViewResult ShowPlannedPrescriptionsRegion(IPatientInfo patient)
        {
            return new ShowViewResult(Name + "/" + nameof(PlannedPrescriptionsRegionView), patient);
        }

        /// <summary>
        /// View that contains the prescriptions that are in the finished, expired or stopped state.
        /// </summary>
        public async Task<ViewResult> StoppedCompletedPrescriptionsRegionView(IPatientInfo patient)
        {
            bool isSupplementalProductIndicationAvailable = await MedicationCompatibilityChecks
                .IsSupplementalProductIndicationAvailable();
            
            // The V1 model is named StoppedFinished while the newer one is named StoppedCompleted.
            // Both cover finished, expired and stopped prescriptions.
            if (isSupplementalProductIndicationAvailable == false)
                return new ViewResult<IPrescriptionsRegionView>(() => new StoppedFinishedPrescriptionsRegionViewModelV1(patient));

            return new ViewResult<IPrescriptionsRegionView>(() => new StoppedCompletedPrescriptionsRegionViewModel(patient));
        }

        /// <summary>
        /// View showing the medication in the finished, stopped or expired state.
        /// </summary>
        public ShowViewResult ShowStoppedCompletedPrescriptionsRegion(IPatientInfo patient)
        {
            return new ShowViewResult(Name + "/" + nameof(StoppedCompletedPrescriptionsRegionView), patient);
        }

        /// <summary>
        /// View containing the prescriptions that are active.
        /// </summary>
        public async Task<ViewResult> ActivePrescriptionsRegionView(IPatientInfo patient)
        {
            bool isSupplementalProductIndicationAvailable = await MedicationCompatibilityChecks
                .IsSupplementalProductIndicationAvailable();
            
            if (isSupplementalProductIndicationAvailable == false)
                return new ViewResult<IPrescriptionsRegionView>(() => new ActivePrescriptionsRegionViewModelV1(patient));

            return new ViewResult<IPrescriptionsRegionView>(
                () => new ActivePrescriptionsRegionViewModel(patient)
                );
        }

        /// <summary>
        /// Show the active medication used in the tab.
        /// </summary>
        public ShowViewResult ShowActivePrescriptionsRegion(IPatientInfo patient)
        {
            return new ShowViewResult(Name + "/" + nameof(ActivePrescriptionsRegionView), patient);
        }

        /// <summary>
        /// Show the active, actual and demand patient medication in a widget.
        /// </summary>
        /// <param name="patient">The HiX reference to the patient.</param>
        public ShowViewResult ShowActualPrescriptionsWidget(
            [BelongsToLogic("PATIENT_PATIENT")]
            HiXObjectReference patient)
        {
            // Unlike most routes in this controller, this one passes a HiXObjectReference instead
            // of an IPatientInfo, which matches the widget action's parameter.
            return new ShowViewResult(Name + "/" + nameof(ActualPrescriptionsWidget), patient);
        }

        /// <summary>
        /// Show the active, actual and demand patient medication in a widget.
        /// </summary>
        /// <param name="patient">The HiX reference to the patient.</param>
        /// <returns>View that shows the amount of medication the patient has.</returns>
        public async Task<ViewResult> ActualPrescriptionsWidget(
            [BelongsToLogic("PATIENT_PATIENT")]
            HiXObjectReference patient)
        {
            bool isGetActiveAndPlannedPrescriptionsServiceCallAvailable = await MedicationCompatibilityChecks
                .IsGetActiveAndPlannedPrescriptionsServiceCallAvailable();

            // Older servers lack the combined call, so the widget asks the general prescriptions
            // call for active plus planned medication instead.
            if (!isGetActiveAndPlannedPrescriptionsServiceCallAvailable)
                return new ViewResult<IWidgetActualPrescriptionsView>(() =>
                    new WidgetActualPrescriptionsViewModel(PrescriptionRepository.Instance
                        .GetPrescriptions(
                            new MedicationSelectionSettings
                                {IncludeActiveMedication = true, IncludePlannedMedication = true})));

            return new ViewResult<IWidgetActualPrescriptionsView>(() =>
                new WidgetActualPrescriptionsViewModel(
                    PrescriptionRepository.Instance.GetActiveAndPlannedPrescriptions()));
        }

        #endregion
    }

    /// <summary>
    /// Controller containing actions that involve medication prescriptions.
    /// </summary>
    public partial class PrescriptionController
    {
        /// <summary>
        /// Shows a modal view that can edit a prescription - mainly used as result for adding a prescription.
        /// </summary>
        public ViewResult PrescriptionEditView(EditablePrescription prescription)
        {
            return new ViewResult<IPrescriptionEditView>(() => new PrescriptionEditViewModel(prescription));
        }

        /// <summary>
        /// Shows a modal view that can edit a prescription - mainly used as result for adding a prescription.
        /// </summary>
        [ShowView(Mode = ShowViewMode.Modal)]
        public ShowViewResult<bool> ShowPrescriptionEditView(EditablePrescription prescription)
        {
            // CreateUri is used here instead of manual concatenation; both resolve a route on this
            // controller.
            return new ShowViewResult<bool>(CreateUri(nameof(PrescriptionEditView)), prescription);
        }

        /// <summary>
        /// Returns whether the <see cref="ConfirmPrescriptionFromTemplate"/> can be executed.
        /// </summary>
        public async Task<bool> CanExecuteConfirmPrescriptionFromTemplate(IActionExecutingContext context)
        {
            return await MedicationCompatibilityChecks.IsSupplementalProductIndicationAvailable();
        }

        /// <summary>
        /// Action for confirming a prescription based on a template.
        /// </summary>
        [AsyncCanExecuteMethod(nameof(CanExecuteConfirmPrescriptionFromTemplate))]
        public async Task<ActionResult<bool>> ConfirmPrescriptionFromTemplate(PrescriptionTemplateModel template)
        {
            // The patient is taken from the authorization service instead of a parameter, because
            // the template is the only argument this action gets. It is read by its number, as in
            // GetAndShowPrescription, so the confirm view names it.
            IPatientInfo patient = await ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient.ReadByNumberAsync();
            // The repository result is cast to PrescriptionModel. A failed or empty call yields
            // null and is handled below.
            PrescriptionModel prescription =
                (PrescriptionModel)await PrescriptionRepository.Instance.CreatePrescriptionFromTemplate(template.ObjectId)
                    .ExecuteAsync();

            // On failure the user gets a toast and the action reports false, so callers treat it
            // the same as a cancelled confirmation.
            if (prescription == null)
            {
                await ServiceLocator.Default.GetService<INavigationService>()
                    .ShowToastAsync(Strings.ServiceCall_Get_Error_Prescription);
                return new ActionResult<bool>(false);
            }

            // The template is attached before the confirm view opens, so that view can show which
            // template the prescription came from.
            prescription.Template = template;

            bool wasAccepted = await ActionLink
                .ExecuteAsync<bool>(CreateUri(nameof(ShowPrescriptionConfirm)), patient, prescription);
            return new ActionResult<bool>(wasAccepted);
        }

        /// <summary>
        /// Returns whether the <see cref="SelectTemplateAndConfirmPrescription"/> can be executed.
        /// </summary>
        public async Task<bool> CanExecuteAddPrescriptionFromTemplate(IActionExecutingContext context)
        {
            return await MedicationCompatibilityChecks.IsSupplementalProductIndicationAvailable();
        }

        /// <summary>
        /// Action for selecting a prescription template and confirming it.
        /// </summary>
        [AsyncCanExecuteMethod(nameof(CanExecuteAddPrescriptionFromTemplate))]
        public async Task<ActionResult<bool>> SelectTemplateAndConfirmPrescription(IPatientInfo patient)
        {
            // This uses the obsolete template picker on this controller, which returns
            // IPrescriptionTemplateModel and is read here as PrescriptionTemplateModel.
            PrescriptionTemplateModel prescriptionTemplate =
                await ActionLink.ExecuteAsync<PrescriptionTemplateModel>(nameof(PrescriptionController).ToControllerPrefix() + "/" + nameof(ShowPrescriptionTemplates));

            // A null template means the user closed the picker without choosing, so no
            // prescription is created.
            if (prescriptionTemplate == null)
                return new ActionResult<bool>(false);

            PrescriptionModel prescription =
                (PrescriptionModel)await PrescriptionRepository.Instance
                    .CreatePrescriptionFromTemplate(prescriptionTemplate.ObjectId)
                    .ExecuteAsync();

            if (prescription == null)
            {
                await ServiceLocator.Default.GetService<INavigationService>()
                    .ShowToastAsync(Strings.ServiceCall_Get_Error_Prescription);
                return new ActionResult<bool>(false);
            }

            prescription.Template = prescriptionTemplate;

            // Unlike ConfirmPrescriptionFromTemplate, this uses the patient passed in rather than
            // the one from the authorization service. It is read by its number, as in
            // GetAndShowPrescription, so the confirm view names it.
            patient = await patient.ReadByNumberAsync();
            bool wasAccepted = await ActionLink
                .ExecuteAsync<bool>(
                    nameof(PrescriptionController).ToControllerPrefix() + "/" + nameof(ShowPrescriptionConfirm),
                    patient, prescription);
            return new ActionResult<bool>(wasAccepted);
        }

        /// <summary>
        /// Returns whether the <see cref="GetAndShowPrescription"/> can be executed.
        /// </summary>
        public async Task<bool> CanExecuteShowPrescription(IActionExecutingContext context)
        {
            return await MedicationCompatibilityChecks.IsSupplementalProductIndicationAvailable();
        }

        /// <summary>
        /// Action that receives a prescription and shows its content.
        /// </summary>
        [AsyncCanExecuteMethod(nameof(CanExecuteShowPrescription))]
        public async Task<VoidActionResult> GetAndShowPrescription(IPatientInfo patient, HiXObjectReference prescriptionId)
        {
            PrescriptionModel prescription =
                (PrescriptionModel)await PrescriptionRepository.Instance.GetPrescription(prescriptionId)
                    .ExecuteAsync();

            if (prescription == null)
            {
                await ServiceLocator.Default.GetService<INavigationService>()
                    .ShowToastAsync(Strings.ServiceCall_Get_Error_Prescription);
                return new VoidActionResult();
            }

            // The patient page's patient is the row it was opened from (a clinic admission, an appointment), which holds
            // no Schrijfnaam: the patient is read by its number, as the patient title does, so the view names the patient.
            patient = await patient.ReadByNumberAsync();

            // The bool returned by the modal is ignored, because this action only displays the
            // prescription.
            await ActionLink
                .ExecuteAsync<bool>(nameof(PrescriptionController).ToControllerPrefix() + "/" +
                                    nameof(ShowPrescription),
                    patient, prescription);
            return new VoidActionResult();
        }

        /// <summary>
        /// Returns whether the <see cref="SelectTemplateAndAddPrescription"/> can be executed.
        /// </summary>
        public async Task<bool> CanExecuteSelectTemplateAndAddPrescription(IActionExecutingContext context)
        {
            return await MedicationCompatibilityChecks.IsAddPrescriptionDraftFromTemplateAvailable();
        }

        /// <summary>
        /// Action for adding a prescription draft using the <see cref="PrescriptionDraftRepository"/>
        /// and showing the edit window when the selected template uses free input.
        /// </summary>
        [AsyncCanExecuteMethod(nameof(CanExecuteSelectTemplateAndAddPrescription))]
        public async Task<ActionResult<bool>> SelectTemplateAndAddPrescription()
        {
            PrescriptionTemplateModel prescriptionTemplate =
                await ActionLink.ExecuteAsync<PrescriptionTemplateModel>(
                    ActionController.CreateUri<PrescriptionTemplateController>(
                        nameof(PrescriptionTemplateController.ShowPrescriptionTemplates)));

            if (prescriptionTemplate == null)
                return new ActionResult<bool>(false);

            // Only templates with input mode code "D" go through the draft and edit flow. Every
            // other code falls back to the confirm-from-template action, which has its own
            // can-execute check on supplemental indications.
            if (prescriptionTemplate.TemplateSchema.InputModeCode != "D")
            {
                return new ActionResult<bool>(
                    await ActionLink.ExecuteAsync<bool>(CreateUri(nameof(ConfirmPrescriptionFromTemplate)),
                        prescriptionTemplate));
            }

            // The draft is created on the server before editing, so the edit view works on a
            // server-side draft identified by its ObjectId.
            EditablePrescription editablePrescription =
                (EditablePrescription)await PrescriptionDraftRepository.Instance
                    .AddPrescriptionDraftFromTemplate(prescriptionTemplate.ObjectId)
                    .ExecuteAsync();

            if (editablePrescription == null)
            {
                await NavigationService.ShowToastAsync(Strings.ServiceCall_Add_Error_Prescription);
                return new ActionResult<bool>(false);
            }

            bool result =
                await ActionLink.ExecuteAsync<bool>(CreateUri(nameof(ShowPrescriptionEditView)), editablePrescription);
            return new ActionResult<bool>(result);
        }

        /// <summary>
        /// Returns whether the <see cref="HandleWarningText"/> can be executed.
        /// </summary>
        public async Task<bool> CanExecuteHandleWarningText(IActionExecutingContext context)
        {
            return await MedicationCompatibilityChecks.IsAddPrescriptionDraftFromTemplateAvailable();
        }

        /// <summary>
        /// Gets the standard dispatch texts the user can select for handling the warning
        /// and sets the warning handling text to the selected standard dispatch text.
        /// </summary>
        [AsyncCanExecuteMethod(nameof(CanExecuteHandleWarningText))]
        public async Task<ActionResult<EditablePrescription>> HandleWarningText(EditablePrescription prescription,
            EditableWarning warning)
        {
            // A failed call can leave Result null. The picker then gets an empty list instead of
            // null.
            ServiceCallResult<System.Collections.Generic.IEnumerable<StandardDispatchTextModel>>
                standardWarningDispatchTextsResult = await PrescriptionRepository.Instance
                    .GetStandardWarningDispatchTexts()
                    .ExecuteAsync();

            // The free input picker receives the texts as plain ObjectModel items and returns the
            // chosen or typed text as a string.
            string standardDispatchText = await ActionLink.ExecuteAsync<string>(
                ActionController.CreateUri<AdministrationController>(nameof(AdministrationController
                    .ShowFreeInputPicker)),
                standardWarningDispatchTextsResult.Result?.Cast<ObjectModel>() ?? Enumerable.Empty<ObjectModel>());

            // Null, empty or whitespace-only input counts as cancel. The method then returns null
            // instead of an ActionResult, and the draft is left unchanged.
            if (string.IsNullOrWhiteSpace(standardDispatchText))
                return null;

            ServiceCallResult<EditablePrescription> editablePrescriptionResult =
                await PrescriptionDraftRepository.Instance
                    .SetWarningHandlingText(prescription.ObjectId, warning.ObjectId, standardDispatchText)
                    .ExecuteAsync();

            // The service result is converted to EditablePrescription and overwrites the
            // parameter. Null means the call failed, and the returned value is also null in that
            // case.
            if ((prescription = editablePrescriptionResult) == null)
            {
                await NavigationService.ShowToastAsync(Strings.ServiceCall_Error_HandleWarning);
                return null;
            }

            // The returned draft is the server's updated copy, with the warning handling text
            // applied.
            return new ActionResult<EditablePrescription>(prescription);
        }

        /// <summary>
        /// Returns whether the <see cref="ShowWarningPrescriptionText"/> can be executed.
        /// </summary>
        public async Task<bool> CanExecuteShowWarningPrescriptionText(IActionExecutingContext context)
        {
            return await MedicationCompatibilityChecks.IsAddPrescriptionDraftFromTemplateAvailable();
        }

        /// <summary>
        /// Shows alert with the warning prescription text.
        /// </summary>
        [AsyncCanExecuteMethod(nameof(CanExecuteShowWarningPrescriptionText))]
        public async Task<VoidActionResult> ShowWarningPrescriptionText(EditableWarning warning)
        {
            // Title and message are read by field name from the warning. The field names must
            // match those the server sends.
            await NavigationService.DisplayAlertAsync(warning[$"WarningTypeDescription"].DisplayValue,
                warning[$"PrescriptionText"].DisplayValue);
            return new VoidActionResult();
        }
    }
}
