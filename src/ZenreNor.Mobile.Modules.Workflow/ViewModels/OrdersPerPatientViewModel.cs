using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Filtering;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
    /// <summary>
    /// Overview of all orders for a patient.
    /// </summary>
    public class OrdersPerPatientViewModel : CollectionViewModel<IOrder>, ISupportsDataProvider
    {
        /// <summary>
        /// Name of the View linked to this <see cref="ViewModel" />.
        /// </summary>
        private readonly string _viewName;

        /// <summary>
        /// The object reference of the linked report.
        /// </summary>
        private readonly HiXObjectReference _reportId;

        /// <summary>
        /// The object reference of the patient dossier.
        /// </summary>
        private readonly HiXObjectReference _linkedObjectId;

        /// <summary>
        /// The objectreference of the used parameter object.
        /// </summary>
        private HiXObjectReference _parameterObjectId;

        /// <summary>
        /// A dictionary which holds the possible filter values of the report.
        /// </summary>
        private Dictionary<string, PostValue> _filterValues;

        /// <summary>
        /// The retrieved report.
        /// </summary>
        private IReport _report;

        private IEnumerable<FilterGroup> _filterGroups;

        public IEnumerable<FilterGroup> FilterGroups
        {
            get { return _filterGroups; }
            private set
            {
                _filterGroups = value;
                RaisePropertyChanged(nameof(FilterGroups));
            }
        }

        private bool _isOrderDetailsViewSupported;

        /// <summary>
        /// Indicates whether the order details view is supported.
        /// </summary>
        public bool IsOrderDetailsViewSupported
        {
            get
            {
                return _isOrderDetailsViewSupported;
            }
            private set
            {
                _isOrderDetailsViewSupported = value;
                RaisePropertyChanged(nameof(IsOrderDetailsViewSupported));
            }
        }

        /// <summary>
        /// Gets the patient for whom orders are shown.
        /// </summary>
        public IPatientInfo Patient { get; }

        /// <inheritdoc />
        public IList<FilterGroup> FilterRootSource { get; } = new List<FilterGroup>();

        /// <summary>
        /// Initializes a new instance of the <see cref="OrdersPerPatientViewModel" /> class.
        /// </summary>
        /// <param name="reportId">The report id that needs to be shown.</param>
        /// <param name="linkedObjectId">Patient object reference.</param>
        public OrdersPerPatientViewModel(HiXObjectReference reportId, HiXObjectReference linkedObjectId)
        {
            _reportId = reportId;
            _linkedObjectId = linkedObjectId;
            _filterValues = new Dictionary<string, PostValue>();
            _viewName = "OrdersView";
            // The patient is taken from the authorization service at construction, not from
            // linkedObjectId.
            Patient = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;

            // Items are shown in per-day groups built by CreateGroupedOrders.
            IsGrouped = true;

            InitializeCommands();

            // Unsubscribed in Dispose; without that, the repository would keep this view model
            // alive and still refresh it.
            OrderRepository.Instance.PlacedOrder += OnPlacedOrderAsync;
        }

        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <inheritdoc />
        /// <summary>
        /// Retrieves data for this ViewModel.
        /// </summary>
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            var serviceCaller = OrderRepository.Instance
                .GetOrdersForPatientReportServiceCaller(_report, _parameterObjectId, _filterValues, _viewName)
                .AsPager();

            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(serviceCaller, result =>
            {
                // The service result is treated as a sequence of object models before grouping.
                return CreateGroupedOrders(result as IEnumerable<IObjectModel>);
            }));
        }

        /// <summary>
        /// Creates a observablecollection containg grouped orders.
        /// </summary>
        /// <param name="objectModels">A collection of objectmodels.</param>
        /// <returns>An observablecollection containing grouped orders.</returns>
        private ObservableCollection<ObservableGrouping<DateTime, ReadOnlyOrder>> CreateGroupedOrders(IEnumerable<IObjectModel> objectModels)
        {
            // Sorting before GroupBy keeps both the days and the orders within each day newest
            // first, since GroupBy keeps the order in which keys first appear. Orders at 14:00 and
            // 09:00 on one day and one from the day before give two groups, today first.
            var result = objectModels
                .Cast<ReadOnlyOrder>()
                .OrderByDescending(order => order.StartDateTime)
                .GroupBy(
                    order => order.StartDateTime.Date,
                    (date, orders) => ObservableGrouping.For(date, orders));
            return new ObservableCollection<ObservableGrouping<DateTime, ReadOnlyOrder>>(result);
        }

        /// <summary>
        /// Initializes the used <see cref="ICommand" />s.
        /// </summary>
        private void InitializeCommands()
        {
            SelectionCommand = new AsyncCommand(async obj => await ExecuteOrderSelectedAsync(obj as IOrder).WithActivityIndicatorAsync(this));
        }

        /// <summary>
        /// Shows the selected order read-only and refreshes the list when it was changed.
        /// </summary>
        /// <param name="order">The selected order.</param>
        protected virtual async Task ExecuteOrderSelectedAsync(IOrder order)
        {
            // Orders opened from this list always offer transitions, but never the patient dossier
            // command.
            bool showTransitionCommands = true;
            var pushResult = await ActionLink.ExecuteAsync<bool>("Order/ShowReadOnlyOrderView", order.ObjectId, Patient, showTransitionCommands, false);

            // True comes from a committed transition; the list is then reloaded to show the new
            // state.
            if (pushResult)
            {
                RefreshCommand.Execute(this);
            }
        }

        /// <inheritdoc />
        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            await base.ApplyFilterAsync(changedFilters, allFilters, set);

            // Filter values are rebuilt from all filters, not only the changed ones.
            _filterValues = ReportFilter.GetFilterValues(_report, allFilters);

            await RetrieveDataAsync();
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            var reportServiceCaller = RepositoryService.GetRepository<IReportRepository>().GetReport(_reportId);

            if (await reportServiceCaller.IsAvailableAsync())
            {
                // _report stays null when the report is unavailable, and then no parameter object
                // or filter groups are set.
                _report = (await reportServiceCaller.ExecuteAsync()).Result;
                if (_report != null)
                {
                    // The linked object is passed to the report only when its class matches the
                    // report's ParamLogic; otherwise null.
                    _parameterObjectId = DetermineParameterObjectId(_report.ParamLogic, _linkedObjectId);
                    await SetFilterGroups();
                }
            }

            bool orderDetailsViewSupported = await OrderRepository.Instance.IsOrderDetailsViewSupported();
            IsOrderDetailsViewSupported = orderDetailsViewSupported;

            if (!IsOrderDetailsViewSupported)
            {
                // Without server support for order details, clearing the command makes orders in
                // the list not selectable.
                SelectionCommand = null;
            }
        }

        /// <summary>
        /// Determines the Object Id which will be used as a parameter for searching reports.
        /// </summary>
        /// <param name="parameterObjectClassId">The parameter object class Id.</param>
        /// <param name="linkedObjectId">The linked object id, normally a Patient Dossier in this case.</param>
        /// <returns>The linked object id if that matches the required object type, otherwise null.</returns>
        private HiXObjectReference DetermineParameterObjectId(string parameterObjectClassId, HiXObjectReference linkedObjectId)
        {
            // A plain string comparison, so a difference in case or format gives no parameter.
            if (parameterObjectClassId == linkedObjectId.ClassId)
            {
                return linkedObjectId;
            }

            return null;
        }

        /// <summary>
        /// Set Filter Groups with the Report's possible filters.
        /// </summary>
        private async Task SetFilterGroups()
        {
            // Filters here use SingleRow, unlike the list reports that use MultipleRows.
            FilterGroups = await ReportFilter.InitFiltersAsync(_report, _parameterObjectId, ReportExecutionType.SingleRow);
        }

        protected override void Dispose()
        {
            OrderRepository.Instance.PlacedOrder -= OnPlacedOrderAsync;
            base.Dispose();
        }

        /// <summary>
        /// async void, because the event handler cannot return a task; an exception thrown here is
        /// not seen by the caller.
        /// </summary>
        private async void OnPlacedOrderAsync()
        {
            await RetrieveDataAsync()
                .WithActivityIndicatorAsync(this);
        }
    }
}
