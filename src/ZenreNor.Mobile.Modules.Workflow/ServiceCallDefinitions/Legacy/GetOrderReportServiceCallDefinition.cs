/*
 * Loads a patient's orders for the order report, with the most recent start date first.
 * ExecuteCallAsync first asks VersionChecker to choose between the OrdersForOrderReport and
 * Orders_V2 template names, then uses the answer as the data template. If OrdersForOrderReport is
 * chosen, the caller's filters are copied into a new AND set with an extra clause that keeps only
 * definitions visible in order reports. Otherwise the caller's filter is used unchanged. The from
 * date, definition ids, pending flag and description query are passed to the service as the
 * constructor received them, except that a missing date is replaced.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.PlatformServices.Workflow.Contracts;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.Legacy
{
	[RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetOrdersForPatientV2Async))]
	[RequiresHasDataTemplate("OrdersForOrderReport")]
	internal class GetOrderReportServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>, IPerformLiveCallDuringOfflineMode
	{
		private readonly string _viewName;
		private readonly FilterSet _filter;
		private readonly DateTime _from;
		private readonly HiXCollectionReference _orderDefinitionIds;
		private readonly bool _onlyPendingOrders;
		private readonly string _descriptionSearchQuery;

		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.System;

		protected override string ResultClassId => "ORDERCOM_ORDER";

		public GetOrderReportServiceCallDefinition(FilterSet filter, HiXCollectionReference orderDefinitionIds, DateTime? from = null, bool onlyPendingOrders = false, string descriptionSearchQuery = "", string viewName = null)
		{
			_filter = filter;
			// A null from date becomes DateTime.MinValue, so the service always gets a concrete
			// date instead of null.
			_from = from ?? DateTime.MinValue;
			_viewName = viewName;
			_orderDefinitionIds = orderDefinitionIds;
			_onlyPendingOrders = onlyPendingOrders;
			_descriptionSearchQuery = descriptionSearchQuery;
		}

		/// <inheritdoc />
		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			string version = await VersionChecker.DataTemplateVersionerAsync("OrdersForOrderReport", "Orders_V2");
			ServiceQueryOptions queryOptions = CreateQueryOptions(context, version, _viewName);

			FilterSet filters = _filter;
			// The check is an exact string match against the version returned above, so only that
			// exact template name adds the visibility clause.
			if (version == "OrdersForOrderReport")
			{
				// The code builds a new set and does not add to _filter, so the stored FilterSet
				// stays unchanged and repeated calls don't add the clause again. On this path
				// _filter must not be null, because its Filters are read.
				FilterSet newFilterSet = new FilterSet(FilterType.And);
				newFilterSet.Filters.AddRange(_filter.Filters);
				newFilterSet.Filters.Add(new FilterExpression("Definitie.VisibleInOrderReports", FilterOperator.EqualTo, new FilterBooleanValue(true)));
				filters = newFilterSet;
			}

			// On the Orders_V2 path this is _filter itself, and a null value is passed through as
			// it is.
			queryOptions.FilterOptions = filters;

			// This assigns a new sort collection, which replaces any sort options set by
			// CreateQueryOptions.
			queryOptions.SortOptions = new SortOptionItems { new SortOption("StartDatumTijd", SortDirection.Descending) };

			return await GetService(context).GetOrdersForPatientV2Async(_from, _orderDefinitionIds, _onlyPendingOrders, _descriptionSearchQuery, queryOptions);
		}
	}
}
