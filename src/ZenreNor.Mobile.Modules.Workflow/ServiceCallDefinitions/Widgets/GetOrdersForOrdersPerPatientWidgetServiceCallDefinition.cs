/*
 * Fetches a paged collection of orders for the orders-per-patient widget. The constructor stores
 * the filters (linked object, order ids, report, the two flags and the specialism ids) and derives
 * the page size from the requested number of orders. Execution passes all of these filters
 * unchanged to the order service, together with query options built on the widget view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Workflow.Publics.Enums;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.Widgets
{
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetOrdersForOrdersPerPatientWidgetAsync))]
    internal class GetOrdersForOrdersPerPatientWidgetServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>
    {
        /// <summary>
        /// The page size used when the requested number of orders is Unknown.
        /// </summary>
        private const int DefaultPageSize = 25;
        private readonly HiXObjectReference _linkedObjectId;
        private readonly HiXCollectionReference _orderIds;
        private readonly HiXObjectReference _reportId;
        private readonly bool _filterLinkedObject;
        private readonly bool _onlyMyTasks;
        private readonly HiXCollectionReference _specialismIds;
        private readonly string _view = ApplicationInfo.ApplicationViewFolder + "OrdersPerPatientWidgetView";

        /// <inheritdoc />
        protected override string ResultClassId => "ORDERCOM_ORDER";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HasMinimal;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
            => ServiceCallDefinitionDataAccessMode.Read;

        public GetOrdersForOrdersPerPatientWidgetServiceCallDefinition(HiXObjectReference linkedObjectId,
            HiXCollectionReference orderIds, HiXObjectReference reportId, bool filterLinkedObject, bool onlyMyTasks,
            HiXCollectionReference specialismIds, NumberOfOrders numberOfOrders)
        {
            _linkedObjectId = linkedObjectId;
            _orderIds = orderIds;
            _reportId = reportId;
            _filterLinkedObject = filterLinkedObject;
            _onlyMyTasks = onlyMyTasks;
            _specialismIds = specialismIds;
            // Set in the constructor, so the page size stays fixed for the life of this
            // definition.
            PageSize = DeterminePageSize(numberOfOrders);
        }

        private int DeterminePageSize(NumberOfOrders numberOfOrders)
        {
            var isUnknownNumberOfOrders = numberOfOrders == NumberOfOrders.Unknown;

            // Known values are cast straight to int, so an enum member's numeric value becomes the
            // page size. For example, Unknown gives 25, and a member whose value is 10 gives 10.
            return isUnknownNumberOfOrders ? DefaultPageSize : (int) numberOfOrders;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var service = GetService(context);
            // Only the widget view is named; no data template is passed.
            var serviceQueryOptions = CreateQueryOptions(context, viewName: _view);
            return await service.GetOrdersForOrdersPerPatientWidgetAsync(_linkedObjectId, _orderIds, _reportId, _filterLinkedObject, _onlyMyTasks, _specialismIds, serviceQueryOptions);
        }
    }
}
