using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels.Legacy
{
  /// <summary>
  /// View model for the LegacyOrdersView.
  /// </summary>
  public class LegacyOrdersViewModel : CollectionViewModel<IOrder>, ISupportsDataProvider
  {
    #region private properties

    private readonly IOrderRepository _orderRepository;
    private readonly string _viewName;
    private readonly FilterSet _filterSet;

    /// <summary>
    /// Null until the search bar filter first changes; it is passed on as an empty string.
    /// </summary>
    private string _searchTerm;
    private bool _onlyPendingOrders;

    private const string SearchBarFilterId = "DescriptionSearchBar";
    private const string OnlyPendingOrdersFilterId = "OnlyPendingOrders";

    #endregion

    /// <summary>
    /// Gets or sets the order definition ids for which the orders are retrieved.
    /// </summary>
    protected HiXCollectionReference _orderDefinitionIds;

    private IPager<IEnumerable<IOrder>> _orderServiceCaller;

    private bool _isOrderDetailsViewSupported;

    #region public properties
    /// <summary>
    /// The order service caller which is used to retrieve the orders.
    /// </summary>
    public IPager<IEnumerable<IOrder>> OrderServiceCaller
    {
      get => _orderServiceCaller;
      private set
      {
        _orderServiceCaller = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    /// Indicator to determinte if the order details view is supported.
    /// </summary>
    public bool IsOrderDetailsViewSupported
    {
      get => _isOrderDetailsViewSupported;
      private set
      {
        _isOrderDetailsViewSupported = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    /// The patient information
    /// </summary>
    public IPatientInfo Patient { get; }

    /// <summary>
    /// List with filters
    /// </summary>
    public IList<FilterGroup> FilterRootSource { get; private set; } = new List<FilterGroup>();
    #endregion

    #region constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="LegacyOrdersViewModel" /> class.
    /// </summary>
    /// <param name="patient">The patient.</param>
    /// <param name="filterSet">Set of filters with user selected filter expressions</param>
    public LegacyOrdersViewModel(IPatientInfo patient, FilterSet filterSet)
    {
      _orderRepository = RepositoryService.GetRepository<IOrderRepository>();
      // The view name passed to the order report is made from the application view folder plus
      // OrdersView.
      _viewName = ApplicationInfo.ApplicationViewFolder + "OrdersView";
      _filterSet = filterSet;
      Patient = patient;
      // The view is grouped because the data is shaped into date groups by CreateGroupedOrders.
      IsGrouped = true;
      InitializeCommands();

      // Unsubscribed in Dispose; without that the repository would keep this view model alive and
      // keep refreshing it.
      _orderRepository.PlacedOrder += OnPlacedOrderAsync;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LegacyOrdersViewModel" /> class.
    /// </summary>
    /// <param name="patient">The patient.</param>
    /// <param name="orderDefinitionIds">The order definition ids.</param>
    /// <param name="filterSet">Set of filters with user selected filter expressions</param>
    public LegacyOrdersViewModel(IPatientInfo patient, HiXCollectionReference orderDefinitionIds, FilterSet filterSet)
      : this(patient, filterSet)
    {
      // Left null when the two-argument constructor is used, and passed to the report caller as
      // null.
      _orderDefinitionIds = orderDefinitionIds;
    }
    #endregion

    #region ISupportsDataProvider implementation

    /// <inheritdoc />
    protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
    {
      yield return this;
    }

    /// <summary>
    /// Gets the orders.
    /// </summary>
    public Task<DataProvider> RetrieveDataProviderAsync()
    {
      // A new pager is built on every retrieve so the current search term and pending flag are
      // used.
      SetOrderServiceCaller();

      return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(OrderServiceCaller, result => CreateGroupedOrders(result as IEnumerable<IObjectModel>)));
    }

    /// <summary>
    /// Creates the grouped orders based upon date.
    /// </summary>
    private ObservableCollection<ObservableGrouping<DateTime, ReadOnlyOrder>> CreateGroupedOrders(IEnumerable<IObjectModel> objectModels)
    {
      // Sorting newest first before grouping makes both the date groups and the orders in each
      // group newest first; grouping uses only the date part of the start time.
      return new ObservableCollection<ObservableGrouping<DateTime, ReadOnlyOrder>>(objectModels.Cast<ReadOnlyOrder>().OrderByDescending(order => order.StartDateTime).GroupBy(
                                                                                                                                                               order => order.StartDateTime.Date,
                                                                                                                                                               (date, orders) => ObservableGrouping.For(date, orders)));
    }

    #endregion
    #region override methods

    private void InitializeCommands()
    {
      // The selected item is cast to IOrder; a non-order item arrives as null.
      SelectionCommand = new AsyncCommand(obj => ExecuteOrderSelectedAsync(obj as IOrder).WithActivityIndicatorAsync(this));
    }

    /// <summary>
    /// Executed when an order is selected and shows the readonlyorderview.
    /// </summary>
    /// <param name="order"></param>
    /// <returns></returns>
    protected virtual async Task ExecuteOrderSelectedAsync(IOrder order)
    {
      // The list is refreshed only when the read-only order view returns true.
      if (await ActionLink.ExecuteAsync<bool>("Order/ShowReadOnlyOrderView", order.ObjectId, Patient, true, false))
      {
        RefreshCommand.Execute(this);
      }
    }

    private void SetOrderServiceCaller()
    {
      OrderServiceCaller = _orderRepository.GetOrderReportServiceCaller(_orderDefinitionIds, _filterSet, null, _onlyPendingOrders, _searchTerm ?? string.Empty, _viewName).AsPager();
    }

    /// <inheritdoc />
    public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
    {
      await base.OnFilterChangedAsync(filter, filterExpressions);

      if (filter.Id == SearchBarFilterId)
      {
        // A search filter value that is not a string is treated as empty, which clears the search.
        _searchTerm = filter.SelectedObject as string ?? string.Empty;
      }
      else if (filter.Id == OnlyPendingOrdersFilterId)
      {
        // A missing or non-bool value counts as false, showing all orders.
        _onlyPendingOrders = (filter.SelectedObject as bool?) ?? false;
      }

      // Data is reloaded after the base handler has run and the local filter state has been
      // updated.
      await RetrieveDataAsync().WithActivityIndicatorAsync(this);
    }

    /// <inheritdoc />
    protected override async Task InitializeDataAsync()
    {
      IsOrderDetailsViewSupported = await _orderRepository.IsOrderDetailsViewSupported();

      if (!IsOrderDetailsViewSupported)
      {
        // With no details view there is no selection command, so tapping an order does nothing.
        SelectionCommand = null;
      }

      FilterRootSource = new List<FilterGroup>
      {
        new FilterGroup(Strings.OrdersView_FilterGroup, FilterType.Options)
        {
          // The initial value is taken from the current _onlyPendingOrders field.
          new BooleanFilterOption(OnlyPendingOrdersFilterId, Strings.OrdersView_OnlyPendingOrders_Filter, string.Empty, _onlyPendingOrders, true, false, true, false),
          new SearchBarFilterOption(SearchBarFilterId, Strings.OrdersView_SearchBarPlaceholder)
        }
      };

      // Raised by hand because the FilterRootSource setter does not raise change notification.
      RaisePropertyChanged(nameof(FilterRootSource));
    }

    /// <inheritdoc />
    protected override void Dispose()
    {
      _orderRepository.PlacedOrder -= OnPlacedOrderAsync;
      base.Dispose();
    }

    /// <summary>
    /// async void because it is an event handler; any exception from the refresh is not passed back
    /// to the repository that raised the event.
    /// </summary>
    private async void OnPlacedOrderAsync()
    {
      await RetrieveDataAsync().WithActivityIndicatorAsync(this);
    }
    #endregion
  }
}
