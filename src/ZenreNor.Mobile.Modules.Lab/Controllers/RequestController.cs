/*
 * Opens the cumulative lab summary for a patient. CumulativeLabSummary builds its route from the
 * controller's Name and nameof(CumulativeView), so renaming the action keeps the route in step.
 * Both actions tie their parameters to PATIENT_PATIENT and LAB_SJABLO through BelongsToLogic.
 */
namespace ZenreNor.Mobile.Modules.Lab.Controllers
{
    using MacAllan;
    using Publics.Views;
    using Core.Mvvm;
    using ViewModels;
    using PlatformServices.Shared.Protocol;

    public class RequestController : ActionController
    {
        public ShowViewResult<VoidResult> CumulativeLabSummary(
            [BelongsToLogic("PATIENT_PATIENT")] HiXObjectReference patient,
            [AllowNull, BelongsToLogic("LAB_SJABLO")] HiXObjectReference template)
        {
            return new ShowViewResult<VoidResult>($"{Name}/{nameof(CumulativeView)}", patient, template);
        }

        [ActionText("Application/Lab_Title")]
        [ActionImage("{707EFA4A-09B2-4C78-955B-6C2DA26FC419}")]
        public ViewResult CumulativeView(
            [BelongsToLogic("PATIENT_PATIENT")] HiXObjectReference patient,
            [AllowNull, BelongsToLogic("LAB_SJABLO")] HiXObjectReference template)
        {
            // The view model receives the patient and the template, which may be null.
            return new ViewResult<IPatientCumulativeView>(() => new PatientCumulativeViewModel(patient, template));
        }
    }
}
