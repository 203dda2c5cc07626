using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Models.Reports;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Utilities;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
    /// <summary>
    /// Shows the nursing report per problem registration.
    /// </summary>
    /// <seealso cref="BaseNursingProblemRegistrationDetailViewModel" />
    internal class GroupedNursingReportProblemRegistrationDetailViewModel : BaseNursingProblemRegistrationDetailViewModel, ISupportsDataProvider
    {
        /// <summary>
        /// Created once in the constructor; the selection command and the data provider both route
        /// through this instance.
        /// </summary>
        private GroupedNursingReportHandler Handler { get; }

        #region Constructors

        public GroupedNursingReportProblemRegistrationDetailViewModel(IProblemRegistration problemRegistration) : base (problemRegistration)
        {
            Handler = new GroupedNursingReportHandler();

            // Selection is gated by the handler, so items it rejects cannot open the edit view.
            SelectionCommand = new AsyncCommand(
                async obj => await OpenEditShiftViewAsync(obj),
                obj => Handler.CanOpenEditNursingReportShift(obj));
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes the data used by the <c>ViewModel</c> instance.
        /// </summary>
        /// <returns>The task representing the async operation.</returns>
        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();
            // Runs after the base initialization so the handler sees the loaded state before any
            // selection is evaluated.
            await Handler.SetNewUpdateRouteAvailableAsync();
        }

        #endregion

        #region Open views

        protected async Task OpenEditShiftViewAsync(object selectedNursingReportItem)
        {
            // A direct cast: a selected item that is not a BaseReportHolder throws
            // InvalidCastException rather than being ignored.
            var nursingReport = (BaseReportHolder)selectedNursingReportItem;

            // Passes null as the care instance type, unlike the grouped report list, which passes
            // its selected filter value.
            bool viewOpened = await ActionLink.ExecuteAsync<bool>("NursingReport/ShowEditNursingReportItemsView", nursingReport, null);
            if (viewOpened)
            {
                // Refresh only when the edit view reports it was opened, so cancelling the
                // navigation skips a reload.
                await ((ISupportsRefresh)this).RefreshAsync();
            }
        }

        #endregion

        #region Commit

        /// <summary>
        /// Commits the changes on this <c>ViewModel</c> instance.
        /// </summary>
        /// <param name="e">The <see cref="CommitViewModelEventArgs"/> instance containing the event data.</param>
        /// <returns>The task representing the async operation.</returns>
        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            // If the `NewReportText` is provided.
            if (CanAddReportQuestionnaire && !string.IsNullOrEmpty(NewReportText))
            {
                // The report is stamped with the device's local time at the moment of commit, not
                // with a time chosen by the user.
                ServiceCallResult<IReport> serviceCallResult =
                    await NursingReportRepository.Instance.GetAddNursingReportServiceCaller(
                        ProblemRegistration.ObjectId, DateTime.Now, NewReportText).ExecuteAsync().WithActivityIndicatorAsync(this);

                // If the call was done (not cancelled) and returned a report, keep it as the result;
                // else the screen stays open, so the typed report is not lost.
                if (serviceCallResult.DidExecute && serviceCallResult.Result != null)
                {
                    // Cast to the concrete Report; a different IReport implementation from the
                    // service would throw here.
                    _resultReport = (Report)serviceCallResult.Result;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // Cancelling the commit covers both an empty text and a disallowed questionnaire,
                // so nothing is sent in either case.
                e.Cancel = true;
            }
        }

        #endregion

        #region ISuppoertsDataProvider members

        /// <summary>
        /// Retrieves the data provider.
        /// </summary>
        /// <returns>The task representing the async operation.</returns>
        public override Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Create dates 2 weeks before and one day after DateTime.Today.
            DateTime fromDate = DateTime.Today.AddDays(-14);
            // The window spans 15 days, e.g. today 10 March gives 24 February 00:00 up to 11 March
            // 00:00, so all of today is included.
            DateTime toDate = DateTime.Today.AddDays(1);

            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(
                NursingReportRepository.Instance.GetGroupedNursingReportsServiceCallerForProblemRegistration(
                    ProblemRegistration, fromDate, toDate).AsPager(), arg =>
                {
                    // False is passed here, while the top-level grouped list passes true for the
                    // same grouping call.
                    return Handler.GroupReportItems(arg as IEnumerable<IObjectModel>, false);
                }));
        }

        #endregion
    }
}
