/*
 * Retrieves a patient's orders as a cacheable collection through GetOrdersForPatientAsync. The
 * constructor stores a filter, order definition ids, an optional start date, and an optional view.
 * The same four values feed both the cache inputs and the service request. At call time a version
 * check chooses the template, the query is sorted by start time, and the collection is returned.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Patient.Publics.Entities;
using static ZenreNor.Mobile.Modules.Workflow.Constants;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
	[RequiresHasDataTemplate("Orders")]
	internal class GetOrdersServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeCollection>, ISupportsCache
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GetOrdersServiceCallDefinition"/> class.
		/// </summary>
		/// <param name="filter">The filter.</param>
		/// <param name="dateFrom">Date constraint to apply when fetching patient orders.</param>
		/// <param name="viewName">Name of the view.</param>
		/// <param name="orderDefinitionIds">The Id's of the OrderDefinition to get</param>
		public GetOrdersServiceCallDefinition(FilterSet filter,
			HiXCollectionReference orderDefinitionIds, DateTime? dateFrom = null, string viewName = null)
		{
			_filter = filter;
			// A missing dateFrom becomes DateTime.MinValue, so the service and the cache key
			// always receive a concrete date instead of null.
			_dateFrom = dateFrom ?? DateTime.MinValue;
			_viewName = viewName;
			_orderDefinitionIds = orderDefinitionIds;
		}

		private readonly string _viewName;
		private readonly FilterSet _filter;
		private readonly DateTime _dateFrom;
		private readonly HiXCollectionReference _orderDefinitionIds;

		private const string OrdersDataTemplate = "Orders";
		/// <summary>
		/// Internal rather than private, so other code in the same assembly can refer to the V2
		/// template name.
		/// </summary>
		internal const string OrdersDataTemplateV2 = "Orders_v2";

		/// <inheritdoc />
		protected override string ResultClassId { get; } = "ORDERCOM_ORDER";
		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Application;
		/// <inheritdoc />
		public IEnumerable<CacheInput> Inputs
		{
			// The iterator runs again on each enumeration and yields the four constructor values
			// under fixed names, so instances built with equal arguments describe the same cache
			// entry.
			get
			{
				yield return CacheInput.For("filter", _filter);
				yield return CacheInput.For("dateFrom", _dateFrom);
				yield return CacheInput.For("orderDefinitionIds", _orderDefinitionIds);
				yield return CacheInput.For("viewName", _viewName);
			}
		}

		/// <inheritdoc />
		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			// Returns either Orders_v2 or the older Orders name, the one declared in the
			// attribute.
			string dataTemplate = await VersionChecker.DataTemplateVersionerAsync(OrdersDataTemplateV2, OrdersDataTemplate);
			
			// The view name may be null here when the constructor default was used.
			ServiceQueryOptions serviceQueryOptions = CreateQueryOptions(context, dataTemplate, _viewName);
			serviceQueryOptions.FilterOptions = _filter;
			// Replaces any sort that CreateQueryOptions set, so results always come back ordered
			// by StartDatumTijd from earliest to latest.
			serviceQueryOptions.SortOptions = new SortOptionItems
			{
				new SortOption("StartDatumTijd", SortDirection.Ascending)
			};

			// Note that dateFrom and the definition ids are sent as separate arguments, not as
			// part of the query options.
			return await GetService(context).GetOrdersForPatientAsync(_dateFrom, _orderDefinitionIds, serviceQueryOptions);
		}
	}
}
