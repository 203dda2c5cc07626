using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Models.Reports;
using ZenreNor.Mobile.Modules.Nursing.Models.MyShift;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Utilities;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
    /// <summary>
    /// Models a nursing report.
    /// </summary>
    [DataProvider]
    public class GroupedNursingReportViewModel : BaseNursingReportItemViewModel
    {
        /// <summary>
        /// The backing field is written only through the property setter so bindings get the change
        /// notification.
        /// </summary>
        private IPager<IEnumerable<GroupedNursingReport>> _GroupedNursingReportServiceCaller;
        private readonly Lazy<IMessagingService> _messagingService;

        /// <summary>
        /// Gets the <see cref="GroupedNursingReportHandler"/>.
        /// </summary>
        public GroupedNursingReportHandler Handler => NursingReportHandler as GroupedNursingReportHandler;

        #region Properties

        /// <summary>
        /// Gets or sets the current nursing report service caller.
        /// </summary>
        public IPager<IEnumerable<GroupedNursingReport>> GroupedNursingReportServiceCaller
        {
            get => _GroupedNursingReportServiceCaller;
            set
            {
                _GroupedNursingReportServiceCaller = value;
                RaisePropertyChanged(nameof(GroupedNursingReportServiceCaller));
            }
        }
        #endregion

        #region Constructors

        public GroupedNursingReportViewModel()
        {
            // Lazy plus the optional lookup means the messaging service may be absent; the
            // null-conditional call below then skips the subscription.
            _messagingService = new Lazy<IMessagingService>(ServiceLocator.Default.GetOptionalService<IMessagingService>);
            // Must be set before anything reads Handler, which casts NursingReportHandler and
            // yields null for any other handler type.
            NursingReportHandler = new GroupedNursingReportHandler();
            // The subscription passes this as the subscriber, so committed changes elsewhere reach
            // this view model while it is subscribed.
            _messagingService.Value?.Subscribe<ChangesCommittedMessage>(this, msg => OnChangesCommitted(msg.ClassId));
            SelectionMode = Core.Enums.CollectionViewSelectionMode.None;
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

            // Runs after the base initialization, and the selection command is created only
            // afterwards, so selection cannot run before the route flag is known.
            await Handler.SetNewUpdateRouteAvailableAsync();

            SelectionCommand = new AsyncCommand(
                async obj => await OpenEditShiftViewAsync(obj), obj => Handler.CanOpenEditNursingReportShift(obj));
            // Set after the view bound its list: the list takes the command on this notice.
            RaisePropertyChanged(nameof(SelectionCommand));
        }

        #endregion

        #region Open views

        protected async Task OpenEditShiftViewAsync(object selectedNursingReportItem)
        {
            var nursingReport = (BaseReportHolder)selectedNursingReportItem;

            // Forwards the currently selected care instance type, so the edit view opens with the
            // same filter as the list.
            bool viewOpened = await ActionLink.ExecuteAsync<bool>("NursingReport/ShowEditNursingReportItemsView", nursingReport, NursingCareInstanceTypeFilter.SelectedNursingCareInstanceType);
            if (viewOpened)
            {
                await ((ISupportsRefresh)this).RefreshAsync();
            }
        }

        #endregion

        #region Messaging

        private void OnChangesCommitted(string classId)
        {
            // Throws NullReferenceException if a message arrives with a null class id.
            if (classId.Equals("VPK_PROBREGDIENST") || classId.Equals("VPK_INDICATORSCORE"))
            {
                // A change to either class id clears all three cached classes, so the grouped
                // reports are fetched again instead of being served stale.
                ServiceLocator.Default.GetService<IReadCache>().InvalidateClassId("VPK_GRNURSREPO");
                ServiceLocator.Default.GetService<IReadCache>().InvalidateClassId("VPK_INDICATORSCORE");
                ServiceLocator.Default.GetService<IReadCache>().InvalidateClassId("VPK_PROBREGDIENST");
            }
        }

        #endregion

        #region ISupportsDataProvider members

        /// <summary>
        /// Determines whether this instance has items.
        /// </summary>
        /// <returns>True if this instance has items; otherwise, false.</returns>
        protected override bool DetermineHasReports()
        {
            if (base.DetermineHasReports())
            {
                return true;
            }

            // True only when the caller and its data source exist and the source has at least one
            // item; a null caller or source counts as no reports.
            return !(GroupedNursingReportServiceCaller == null || GroupedNursingReportServiceCaller.DataSource == null || !GroupedNursingReportServiceCaller.DataSource.Any());
        }

        /// <summary>
        /// Opens the current problem registration detail view.
        /// </summary>
        /// <param name="problemRegistration">The problem registration.</param>
        /// <returns>The task representing the async operation.</returns>
        protected override async Task OpenProblemRegistrationDetailAsync(IProblemRegistration problemRegistration)
        {
            Report result =
                await ActionLink.ExecuteAsync<Report>("NursingReport/ShowGroupedNursingProblemRegistrationDetailView",
                    problemRegistration);

            // If this was a success, show data.
            if (result != null)
            {
                // A null result means the detail view added no report, so the refresh is skipped.
                await ((ISupportsRefresh)this).RefreshAsync();
            }
        }

        /// <summary>
        /// The nursing view argument is unused; the caller depends only on the date window, the
        /// care type filter and the search text.
        /// </summary>
        protected override void DetermineReportServiceCaller(INursingView nursingView = null)
        {
            // Create dates 2 weeks before and one day after DateTime.Today.
            DateTime fromDate = DateTime.Today.AddDays(-14);
            // Today plus one day makes the upper bound midnight tonight, so reports from later
            // today are still in range.
            DateTime toDate = DateTime.Today.AddDays(1);

            GroupedNursingReportServiceCaller =
                NursingReportRepository.Instance.GetGroupedNursingReportsServiceCaller(
                    fromDate, toDate, NursingCareInstanceTypeFilter?.GetSelectedCareInstanceTypeId(), SearchText).AsPager();
        }

        /// <summary>
        /// Retrieves the data provider.
        /// </summary>
        /// <returns>The task representing the async operation.</returns>
        public override async Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Until both the caller and the current view exist, report "not initiated" instead of
            // calling the service.
            if (GroupedNursingReportServiceCaller == null|| CurrentNursingView == null)
            {
                return DataProvider.CreateWithRetrievalNotInitiatedStatus();
            }

            // If this is a refresh, we need to set the categories once more.
            if (IsRefreshing)
            {
                // Only a refresh reloads the categories; the first retrieval uses those already
                // set during initialization.
                await SetNursingProblemRegistrationCategoriesAsync(CurrentNursingView);
            }

            return DataProvider.CreateWithServiceCallerStatus(GroupedNursingReportServiceCaller, arg =>
            {
                // A direct cast, unlike the detail view's "as" cast, so an unexpected payload type
                // throws instead of passing null to the handler.
                return Handler.GroupReportItems((IEnumerable<IObjectModel>) arg, true);
            });
        }
        #endregion
    }
}
