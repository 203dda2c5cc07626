using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.Nursing.Filters;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.ViewModels.GoalReport;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.Controllers
{
    /// <inheritdoc />
    /// <summary>
    /// Provides actions for retrieving and creating goal reports
    /// </summary>
    public class GoalReportsController : ActionController
    {
        private INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// Shows all GoalReports for the current patient
        /// </summary>
        /// <returns>The action result</returns>
        [ActionText("Application/ReportTitle"), ActionImage("{88270159-4456-4E68-95AD-FB94A7A25757}")]
        public ViewResult GetGoalReportView()
        {
            return new ViewResult<IGoalReportView>(() => new GoalReportViewModel());
        }

        /// <summary>
        /// The action result for showing the goal registrations view.
        /// </summary>
        public ViewResult GetGoalRegistrationsView(NursingCareInstanceTypeFilter nursingCareInstanceTypeFilter)
        {
            return new ViewResult<IGoalRegistrationsView>(() =>
                new GoalRegistrationsViewModel(nursingCareInstanceTypeFilter));
        }

        /// <summary>
        /// The action for showing the goal registrations view.
        /// </summary>
        public ShowViewResult ShowGoalRegistrationsView(NursingCareInstanceTypeFilter nursingCareInstanceTypeFilter)
        {
            // The route must match GetGoalRegistrationsView; the filter is passed on unchanged to
            // the view model.
            return new ShowViewResult($"{Name}/GetGoalRegistrationsView", nursingCareInstanceTypeFilter);
        }

        /// <summary>
        /// The action result for showing the goal report for a certain goal registration.
        /// </summary>
        /// <param name="goalRegistration">The goal registration to get the goal report for.</param>
        public ViewResult GetGoalReportForGoalRegistrationView(GoalRegistration goalRegistration)
        {
            return new ViewResult<IGoalReportForGoalRegistrationView>(() =>
                new GoalReportForGoalRegistrationViewModel(goalRegistration));
        }

        /// <summary>
        /// The action for showing the goal report for a certain goal registration.
        /// </summary>
        /// <param name="goalRegistration">The goal registration to add the goal report for.</param>
        public ShowViewResult ShowGoalReportForGoalRegistrationView(
            IGoalRegistration goalRegistration)
        {
            // Takes the interface type while GetGoalReportForGoalRegistrationView expects the
            // concrete GoalRegistration, so the object passed here must be a GoalRegistration for
            // the target action to bind it.
            return new ShowViewResult($"{Name}/GetGoalReportForGoalRegistrationView", goalRegistration);
        }

        /// <summary>
        /// Adds a new goal report
        /// </summary>
        /// <returns>The action result for the added goalreport</returns>
        [UsesServiceCallDefinition(typeof(ServiceCallDefinitions.GoalReports.GetGoalReportForPatientQuestionnaireServiceCallDefinition))]
        [ActionText("Application/AddNursingReports_Title"), ActionImage("{CDD7AEDF-A5A9-48F8-9DDC-098FE6DD4741}")]
        public async Task<ActionResult<IAnswerSetModel>> AddGoalReport()
        {
            var goalReportQuestionnaireResult = await GoalReportRepository.Instance
                .GetGoalReportForPatientQuestionnaireServiceCaller().ExecuteAsync();

            // A null result means no goal report questionnaire could be found for the patient; the
            // user is alerted and the action returns null, so callers must expect no result rather
            // than an empty one.
            if (goalReportQuestionnaireResult.Result == null)
            {
                string title = ResourceService.GetResource("DDR", "InvalidAnswerSet_Title"),
                    message = ResourceService.GetResource("DDR", "InvalidAnswerSet_Message");
                await NavigationService.DisplayAlertAsync(title, message, null, null);
                return null;
            }

            // Unlike DeterminePatientId in NursingController, this does not check for a missing
            // patient; the action assumes one is authorized.
            var patientInfo = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;
            // The patient is referenced by the "PATIENT_PATIENT" type and the patient number, the
            // same form used for the homecare care card.
            var patientId = new HiXObjectReference("PATIENT_PATIENT", patientInfo.PatientNumber);

            // The new answer set is created by the LegacyAnswerSet controller from the
            // questionnaire's object id and the patient reference; its model is returned so the
            // caller can work with the added report.
            return new ActionResult<IAnswerSetModel>(await ActionLink.ExecuteAsync<IAnswerSetModel>(
                @"LegacyAnswerSet/AddObject", goalReportQuestionnaireResult.Result.ObjectId, patientId));
        }
    }
}
