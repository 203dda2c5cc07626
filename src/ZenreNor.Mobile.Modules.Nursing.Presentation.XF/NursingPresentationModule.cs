using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF
{
    /// <summary>
    /// The presentation module used to register the Xamarin Forms views of the nursing module with their platform contracts.
    /// </summary>
    public class NursingPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Registers the views of this module with the view service.
        /// </summary>
        /// <param name="viewService">The view service to register the views with.</param>
        public void Register(IViewService viewService)
        {
            // Nursing report
            viewService.RegisterView<INursingReportView>(() => new NursingReportView());
            viewService.RegisterView<INursingReportProblemRegistrationDetailView>(() => new NursingReportProblemRegistrationDetailView());
            viewService.RegisterView<IUpdateNursingReportView>(() => new UpdateNursingReportView());
            viewService.RegisterView<INursingProblemRegistrationView>(() => new NursingProblemRegistrationsView());
            viewService.RegisterView<IAddNursingReportsView>(() => new AddNursingReportsView());
            viewService.RegisterView<IAddNursingReportShiftView>(() => new AddNursingReportShiftView());
            viewService.RegisterView<IEditNursingReportShiftView>(() => new EditNursingReportItemsView());
            viewService.RegisterView<ISearchHistoryView>(() => new SearchHistoryView());

            // Activity plan
            viewService.RegisterView<IActivityPlanView>(() => new ActivityPlanView());
            viewService.RegisterView<IAddTextActivityView>(() => new AddTextActivityView());

            // Goal reports
            viewService.RegisterView<IGoalReportView>(() => new GoalReportView());
            viewService.RegisterView<IGoalRegistrationsView>(() => new GoalRegistrationsView());
            viewService.RegisterView<IGoalReportForGoalRegistrationView>(() => new GoalReportForGoalRegistrationView());

            // My shift
            viewService.RegisterView<IMyShiftBedOccupationsView>(() => new MyShiftBedOccupationsView());
            viewService.RegisterView<IMyShiftAnnotationView>(() => new MyShiftAnnotationView());

            // Problem registrations
            viewService.RegisterView<IActiveProblemsView>(() => new ActiveProblemsView());
        }
    }
}
