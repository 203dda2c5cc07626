/*
 * Shows the nursing reports of one problem registration from the last two weeks, grouped for
 * display, and lets the user open a selected report for editing. The constructor creates one
 * handler that both the selection command and the data provider use. The command asks the handler
 * whether a report may be edited, then navigates through it. RetrieveDataProviderAsync builds a
 * paged service call filtered by registration, date window and nursing view, and hands each result
 * page to the handler for grouping.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Models.Reports;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Utilities.Legacy;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
    /// <summary>
    /// Shows the nursing report per problem registration.
    /// </summary>
    /// <seealso cref="BaseNursingProblemRegistrationDetailViewModel" />
    public class NursingReportProblemRegistrationDetailViewModel : BaseNursingProblemRegistrationDetailViewModel, ISupportsDataProvider
    {
        #region Fields

        /// <summary>
        /// The <see cref="NursingReportHandler"/>.
        /// </summary>
        private NursingReportHandler _nursingReportHandler;

        /// <summary>
        /// The nursing view instance.
        /// </summary>
        private NursingView _nursingView;

        #endregion

        #region Constructors

        public NursingReportProblemRegistrationDetailViewModel(IProblemRegistration problemRegistration, INursingView nursingView) 
            : base(problemRegistration)
        {
            _nursingReportHandler = new NursingReportHandler();

            // The argument must be a concrete NursingView, or the cast throws
            // InvalidCastException; RetrieveDataProviderAsync later reads its ObjectId.
            _nursingView = (NursingView) nursingView;

            // The selected object is converted with "as", so a selection that is not a
            // ReportHolder reaches both the handler's check and its navigation as null.
            SelectionCommand = new AsyncCommand(
                async obj => await _nursingReportHandler.NavigateToUpdateReportViewAsync(obj as ReportHolder),
                obj => _nursingReportHandler.CanEditReport(obj as ReportHolder));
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
            // fromDate is midnight fourteen days ago and toDate is midnight tomorrow, so the
            // window covers fifteen calendar days, including all of today.
            DateTime toDate = DateTime.Today.AddDays(1);

            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(
                NursingReportRepository.Instance.
                    GetNursingReportServiceCallerForProblemRegistration(ProblemRegistration,fromDate, toDate, _nursingView.ObjectId).AsPager(), arg =>
                {
                    // Each page from the pager is passed in as IObjectModel items; a page of any
                    // other type reaches the handler as null.
                    return _nursingReportHandler.GroupReportItems(arg as IEnumerable<IObjectModel>, false);
                }));
        }

        #endregion
    }
}
