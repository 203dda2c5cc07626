using System;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.ViewModels.Legacy;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.Models.Reports;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using ZenreNor.Mobile.Modules.Nursing.Utilities;

namespace ZenreNor.Mobile.Modules.Nursing.Controllers {
    /// <summary>
    /// Each Show method opens its view through the route Name plus "/Get…"; renaming a Get method
    /// breaks the matching Show method, because the route string is not checked when the code is
    /// compiled.
    /// </summary>
    internal sealed class NursingReportController : ActionController {
        [ActionText("Application/ReportTitle")]
        [ActionImage("{88270159-4456-4E68-95AD-FB94A7A25757}")]
        public async Task<ViewResult> GetNursingReportView() {
            // Probing whether the grouped reports service call is available decides which view
            // model to use; when the server offers it, the grouped view is used, otherwise the
            // flat report list.
            if (await NursingReportRepository.Instance.GetGroupedNursingReportsServiceCaller(DateTime.Now, DateTime.Now).IsAvailableAsync()) {
                return new ViewResult<INursingReportView>(() => new GroupedNursingReportViewModel());
            }

            return new ViewResult<INursingReportView>(() => new NursingReportViewModel());
        }

        /// <summary>
        /// Shows the detail view for an all in one nursing report.
        /// </summary>
        /// <param name="problemRegistration">The details which need to be shown for this all in one nursing report.</param>
        /// <param name="nursingView">The nursing view.</param>
        public ShowViewResult<Report> ShowNursingReportProblemRegistrationDetailView(ProblemRegistration problemRegistration, INursingView nursingView) {
            // The route and argument order must match
            // GetNursingReportProblemRegistrationDetailView; PopModalOnCommit false keeps the
            // underlying modal open when the detail view commits.
            return new ShowViewResult<Report>(Name + "/GetNursingReportProblemRegistrationDetailView", problemRegistration, nursingView) { PopModalOnCommit = false };
        }

        /// <summary>
        /// Gets the detail view for an all in one nursing report.
        /// </summary>
        /// <param name="problemRegistration">The details which need to be shown for this all in one nursing report.</param>
        /// <param name="nursingView">The nursing view.</param> 
        public ViewResult GetNursingReportProblemRegistrationDetailView(ProblemRegistration problemRegistration, INursingView nursingView) {
            // The view model receives the nursing view along with the registration; the grouped
            // variant below takes only the registration.
            return new ViewResult<INursingReportProblemRegistrationDetailView>(() => new NursingReportProblemRegistrationDetailViewModel(problemRegistration, nursingView));
        }

        /// <summary>
        /// Shows the detail view for an all in one grouped nursing report.
        /// </summary>
        /// <param name="problemRegistration">The details which need to be shown for this all in one grouped nursing report.</param>
        public ShowViewResult<Report> ShowGroupedNursingProblemRegistrationDetailView(ProblemRegistration problemRegistration) {
            // The argument list must match GetGroupedNursingProblemRegistrationDetailView, which
            // takes a single problem registration.
            return new ShowViewResult<Report>(Name + "/GetGroupedNursingProblemRegistrationDetailView", problemRegistration) { PopModalOnCommit = false };
        }

        /// <summary>
        /// Gets the detail view for an all in one grouped nursing report.
        /// </summary>
        /// <param name="problemRegistration">The details which need to be shown for this all in one grouped nursing report.</param>
        public ViewResult GetGroupedNursingProblemRegistrationDetailView(ProblemRegistration problemRegistration) {
            return new ViewResult<INursingReportProblemRegistrationDetailView>(() => new GroupedNursingReportProblemRegistrationDetailViewModel(problemRegistration));
        }

        /// <summary>
        /// Shows the view where a nursing report can be updated.
        /// </summary>
        /// <param name="report">The report to update.</param>
        public ShowViewResult<IReport> ShowUpdateReportView(IReport report) {
            // The view is shown modally, so the report is edited on top of the current screen.
            return new ShowViewResult<IReport>(Name + "/GetUpdateReportView", report) { Mode = ShowViewMode.Modal };
        }

        /// <summary>
        /// Gets the view where a nursing report can be updated.
        /// </summary>
        /// <param name="report">The report to update.</param>
        public ViewResult GetUpdateReportView(IReport report) {
            // The cast is to the concrete Report, so an IReport of any other type throws
            // InvalidCastException here.
            return new ViewResult<IUpdateNursingReportView>(() => new UpdateNursingReportViewModel((Report)report));
        }

        /// <summary>
        /// Gets the nursing problem registrations view.
        /// </summary>
        [ActionText("Nursing/NursingProblemRegistrationsViewTitle")]
        [ActionImage("{88270159-4456-4E68-95AD-FB94A7A25757}")]
        public ViewResult GetNursingProblemRegistrationsView() {
            return new ViewResult<INursingProblemRegistrationView>(() => new NursingProblemRegistrationViewModel());
        }

        /// <summary>
        /// Shows the nursing reports add view.
        /// </summary>
        [ActionText("Application/AddNursingReports_Title")]
        [ActionImage("{CDD7AEDF-A5A9-48F8-9DDC-098FE6DD4741}")]
        public ShowViewResult ShowAddNursingReports() {
            // The Get action it routes to is async and picks its view model from a service
            // availability check.
            return new ShowViewResult(Name + "/GetAddNursingReports") { Mode = ShowViewMode.Modal };
        }

        /// <summary>
        /// Gets the search history view.
        /// </summary>
        /// <param name="currentSearchText">The current search text.</param>
        public ViewResult GetSearchHistoryView(string currentSearchText) {
            return new ViewResult<ISearchHistoryView>(() => new SearchInReportSearchHistoryViewModel(currentSearchText));
        }

        /// <summary>
        /// Shows the search history view.
        /// </summary>
        /// <param name="currentSearchText">The current search text.</param>
        public ShowViewResult<string> ShowSearchHistoryView(string currentSearchText) {
            // The result type is string, so this view reports back a search text; PopModalOnCommit
            // false leaves the modal below it in place.
            return new ShowViewResult<string>(Name + "/GetSearchHistoryView", currentSearchText) { PopModalOnCommit = false };
        }

        /// <summary>
        /// Gets the edit nursing report items view.
        /// </summary>
        /// <param name="baseReportHolder">This object holds references to the infromation needed to update the Nursing Report.</param>
        /// <param name="careInstanceType">This object indicates the type of nursing report we want to update.</param>
        public ShowViewResult<bool> ShowEditNursingReportItemsView(BaseReportHolder baseReportHolder, [AllowNull] IObjectModel careInstanceType) {
            // careInstanceType may be null and is passed through unchanged to the Get action.
            return new ShowViewResult<bool>(Name + "/GetEditNursingReportItemsView", baseReportHolder, careInstanceType) { Mode = ShowViewMode.Modal };
        }

        /// <summary>
        /// Gets the edit nursing report items view.
        /// </summary>
        /// <param name="baseReportHolder">This object holds references to the infromation needed to update the Nursing Report.</param>
        /// <param name="careInstanceType">This object indicates the type of nursing report we want to update.</param>
        public async Task<ViewResult> GetEditNursingReportItemsView(BaseReportHolder baseReportHolder, [AllowNull] IObjectModel careInstanceType) {
            // When the indicator score service call is available, the shift-based editor is used;
            // otherwise the code falls back to the plain update view.
            if (await NursingReportRepository.Instance.GetAddIndicatorScoreServiceCaller(DateTime.Now).IsAvailableAsync()) {
                return new ViewResult<IEditNursingReportShiftView>(() => new EditNursingReportShiftViewModel(baseReportHolder, careInstanceType));
            }

            // The fallback needs a ReportHolder; for any other BaseReportHolder the "as" cast
            // gives null, and reading Report then throws NullReferenceException.
            return new ViewResult<IUpdateNursingReportView>(() => new UpdateNursingReportViewModel((baseReportHolder as ReportHolder).Report));
        }

        /// <summary>
        /// Gets the add nursing reports view.
        /// </summary>
        public async Task<ViewResult> GetAddNursingReports() {
            // This is the same availability probe as the edit action, so adding and editing always
            // switch together between the shift view and the older view.
            if (await NursingReportRepository.Instance.GetAddIndicatorScoreServiceCaller(DateTime.Now).IsAvailableAsync()) {
                return new ViewResult<IAddNursingReportShiftView>(() => new AddNursingReportShiftViewModel());
            }

            return new ViewResult<IAddNursingReportsView>(() => new AddNursingReportsViewModel());
       }

       /// <summary>
        /// Determines whether we can add a new Nursing Report; only if the current
        /// user has at least 1 does we enable the button in the UI.
        /// </summary>
        public async Task<ActionResult<bool>> DetermineCanAddReport(HiXObjectReference problemRegistrationId = null) {
            // The general check always runs; a per-registration check is added only when an id is
            // given.
            var tasks = new List<Task>
                            {
                NursingReportDataHolder.Instance
                                       .DetermineCanAddOrUpdateReportAsync()
                            };

            if (problemRegistrationId != null) {
                tasks.Add(NursingReportDataHolder.Instance
                                           .DetermineCanAddOrUpdateReportAsync(problemRegistrationId));
            }

            // Both checks run in parallel and write their results into the shared data holder,
            // which is read once both have finished.
            await Task.WhenAll(tasks);

            // A null flag, meaning not yet determined, counts as false; either permission being
            // set is enough to allow adding.
            return new ActionResult<bool>((NursingReportDataHolder.Instance.CanAddOrUpdateReport ?? false) || (NursingReportDataHolder.Instance.CanAddOrUpdateReportForGeneralReport ?? false));
        }
    }
}
