/*
 * Shows the nursing reports of a nursing view as grouped items, paged from the report repository.
 * The report query spans from fourteen days before today up to tomorrow's midnight. It searches by
 * term when a search filter is active and otherwise lists everything for the view. The data
 * provider hands each page to the handler for grouping. Selecting a report opens its update view
 * when the handler allows editing, and closing a problem-registration detail that returns a report
 * refreshes the list.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Models.Reports;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Utilities.Legacy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels.Legacy
{
    public class NursingReportViewModel : BaseNursingReportItemViewModel, ISupportsDataProvider
    {
        private IPager<IEnumerable<Report>> _reportServiceCaller;

        /// <summary>
        /// Typed access to the handler created in the constructor; the cast gives null if the base
        /// property holds another handler type.
        /// </summary>
        private NursingReportHandler Handler => NursingReportHandler as NursingReportHandler;

        public IPager<IEnumerable<Report>> ReportServiceCaller
        {
            get => _reportServiceCaller;
            set
            {
                _reportServiceCaller = value;
                // Notifies the binding whenever a new pager is assigned, including each time the
                // query is rebuilt.
                RaisePropertyChanged(nameof(ReportServiceCaller));
            }
        }

        public NursingReportViewModel()
        {
            NursingReportHandler = new NursingReportHandler();
            // The second lambda is the can-execute check, so reports the handler refuses to edit
            // cannot be selected.
            SelectionCommand = new AsyncCommand(
                async obj => await Handler.NavigateToUpdateReportViewAsync(obj as ReportHolder),
                obj => Handler.CanEditReport(obj as ReportHolder));
        }

        /// <summary>
        /// True when the base class finds reports or the pager's data source holds at least one
        /// item; a missing pager or data source counts as none.
        /// </summary>
        protected override bool DetermineHasReports()
        {
            if (base.DetermineHasReports())
            {
                return true;
            }
            else if (ReportServiceCaller is { DataSource: { } } && ReportServiceCaller.DataSource.Any())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        protected override async Task OpenProblemRegistrationDetailAsync(IProblemRegistration problemRegistration)
        {
            // Only a non-null report from the detail view triggers a refresh; dismissing it
            // without a result leaves the list as it is.
            if (await ActionLink.ExecuteAsync<IReport>(
                "NursingReport/ShowNursingReportProblemRegistrationDetailView",
                problemRegistration,
                CurrentNursingView) != null)
            {
                await ((ISupportsRefresh)this).RefreshAsync();
            }
        }

        protected override void DetermineReportServiceCaller(INursingView nursingView = null)
        {
            // From midnight fourteen days ago to midnight tomorrow, so today and the fourteen days
            // before it are covered.
            DateTime from = DateTime.Today.AddDays(-14);
            DateTime till = DateTime.Today.AddDays(1);

            if (IsFilteringWithSearchTerm)
            {
                // The search branch queries CurrentNursingView, while the other branch uses the
                // nursingView argument.
                ReportServiceCaller = NursingReportRepository.Instance.GetNursingReportForSearchTermServiceCaller(
                    from, till, CurrentNursingView.ObjectId, SearchText, _filterSet).AsPager();
            }
            else
            {
                ReportServiceCaller = NursingReportRepository.Instance.GetNursingReportServiceCaller(
                    from, till, nursingView.ObjectId, _filterSet).AsPager();
            }
        }

        public override async Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Retrieval stays not-started until both a pager and a current nursing view exist.
            if (ReportServiceCaller == null || CurrentNursingView == null)
            {
                return DataProvider.CreateWithRetrievalNotInitiatedStatus();
            }
            if (IsRefreshing)
            {
                // On a refresh the problem-registration categories are reloaded before the
                // provider is rebuilt.
                await SetNursingProblemRegistrationCategoriesAsync(CurrentNursingView);
            }
            return DataProvider.CreateWithServiceCallerStatus(ReportServiceCaller,
                arg => NursingReportHandler.GroupReportItems((IEnumerable<IObjectModel>)arg, true));
        }
    }
}
