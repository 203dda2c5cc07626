using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Workflow.Publics.Enums;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels.Widgets
{
  /// <summary>
  /// Represents a viewmodel for the orders per patient widget.
  /// </summary>
  public class OrdersPerPatientWidgetViewModel : CollectionViewModel<IOrder>, ISupportsDataProvider
  {
    #region constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="OrdersPerPatientWidgetViewModel" /> class.
    /// </summary>
    /// <param name="linkedObjectId">The linked object id.</param>
    /// <param name="orderIds">The order ids.</param>
    /// <param name="reportId">The report id, component has no control over the contents of the report which is returned by executing the Orders Report.</param>
    /// <param name="orderDefinitionsForAddingReportId">The Report Id of all defined orders.</param>
    /// <param name="viewDefinitionId">This parameter is no longer used and will be removed in a future release.</param>
    /// <param name="filterLinkedObject">If set to <see langword="true" />, the orders is filtered based upon the linked object <see cref="OrderRepository.GetOrderReportFilterExpressions" />.</param>
    /// <param name="onlyMyTasks">If set to <see langword="true" />, the orders is filtered based upon the logged in user <see cref="OrderRepository.GetOrderReportFilterExpressions" />.</param>
    /// <param name="specialismIds">Reference to the CollectionId which contains orderdefinitions which knows the specialism</param>
    /// <param name="numberOfOrders">Specifies for which state/status/type a maximum number of orders should be hold</param>
    public OrdersPerPatientWidgetViewModel(HiXObjectReference linkedObjectId, HiXCollectionReference orderIds, HiXObjectReference reportId, HiXObjectReference orderDefinitionsForAddingReportId,
      HiXObjectReference viewDefinitionId, bool filterLinkedObject, bool onlyMyTasks, HiXCollectionReference specialismIds, NumberOfOrders numberOfOrders)
    {
      // The view definition id is accepted but not stored, so it has no effect on the data.
      _linkedObjectId = linkedObjectId;
      _orderIds = orderIds;
      _reportId = reportId;
      // Stored, but not used anywhere in this view model.
      _orderDefinitionsForAddingReportId = orderDefinitionsForAddingReportId;

      _filterLinkedObject = filterLinkedObject;
      _onlyMyTasks = onlyMyTasks;
      _specialismIds = specialismIds;
      _numberOfOrders = numberOfOrders;

      // Commands are created in the constructor so ShowMoreOrdersCommand is set before any binding
      // reads it.
      InitializeCommands();
    }

    #endregion

    #region public properties

    /// <summary>
    /// Command used to show more (all) orders.
    /// </summary>
    public ICommand ShowMoreOrdersCommand { get; private set; }

    #endregion

    #region protected methods

    /// <inheritdoc />
    protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
    {
      // The widget is its own single data provider.
      yield return this;
    }

    #endregion

    #region public methods

    /// <inheritdoc />
    public Task<DataProvider> RetrieveDataProviderAsync()
    {
      // All filters are passed unchanged to the repository, which builds the report filter and
      // applies the per state limit from _numberOfOrders.
      IPager<IEnumerable<IOrder>> ordersPerPatienWidgetServiceCaller = OrderRepository.Instance.GetOrdersForOrdersPerPatientWidgetServiceCaller(_linkedObjectId, _orderIds, _reportId, _filterLinkedObject, _onlyMyTasks, _specialismIds, _numberOfOrders);
      // Wrapped in a completed task because creating the caller is synchronous; the call itself
      // runs when the provider executes it.
      return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(ordersPerPatienWidgetServiceCaller));
    }

    #endregion

    #region private methods

    /// <summary>
    /// Initializes the commands.
    /// </summary>
    private void InitializeCommands()
    {
      // The activity indicator stays on for the whole navigation to the full list.
      ShowMoreOrdersCommand = new AsyncCommand((_) => ShowMoreOrders().WithActivityIndicatorAsync(this));
    }
    /// <summary>
    /// Show more orders.
    /// </summary>
    /// <returns></returns>
    private async Task ShowMoreOrders()
    {
      // Opens the full list with the same report and linked object, so it shows the same set of
      // orders without the widget's limit.
      await ActionLink.ExecuteAsync("Order/ShowOrdersPerPatientView", _reportId, _linkedObjectId);
    }

    #endregion

    private readonly HiXObjectReference _linkedObjectId;
    private readonly HiXCollectionReference _orderIds;
    private readonly HiXObjectReference _reportId;
    private readonly HiXObjectReference _orderDefinitionsForAddingReportId;

    private readonly bool _filterLinkedObject;
    private readonly bool _onlyMyTasks;
    private readonly HiXCollectionReference _specialismIds;
    private readonly NumberOfOrders _numberOfOrders;
  }
}
