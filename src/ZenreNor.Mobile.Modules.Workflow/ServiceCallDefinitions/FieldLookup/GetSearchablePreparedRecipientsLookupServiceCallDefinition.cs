/*
 * Fetches a page of prepared recipients for one order and activity, narrowed by free search text.
 * The search text is set on the instance and is only read when the call runs. The base class runs
 * the call and invokes ExecuteCallAsync with a context. ExecuteCallAsync builds query options from
 * the fixed data template with minimal data options, then hands the two stored references and the
 * search text to the order service. Results are fetched on demand and tagged with a fixed result
 * class id.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using Has = ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.FieldLookup
{
	[Has.RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetSearchablePreparedRecipientsLookupAsync))]
	[Obsolete("Remove when all customers have migrated to HiX version 6.3 or higher")]
	public class GetSearchablePreparedRecipientsLookupServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>, ISupportsCustomSearching
	{
		protected override string ResultClassId => "ORDERCOM_PREP_ONTV";
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.IconOnly;
		protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.OnDemand;

		/// <summary>
		/// The setter is public and the value is read on every execution, so changing it between
		/// runs changes what the next query searches for.
		/// </summary>
		public string SearchText { get; set; }

		private const string DataTemplate = "PreparedRecipientsLookup";
		private readonly HiXObjectReference _orderId;
		private readonly HiXObjectReference _activityId;

		public GetSearchablePreparedRecipientsLookupServiceCallDefinition(HiXObjectReference orderId, HiXObjectReference activityId)
		{
			_orderId = orderId;
			_activityId = activityId;
		}

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			var queryOptions = CreateQueryOptions(context, DataTemplate, dataOptions: ServiceDataOptions.Minimal);

			// A null SearchText is sent as an empty string, so a search that was never set still
			// passes a string to the service.
			return await GetService(context).GetSearchablePreparedRecipientsLookupAsync(_orderId, _activityId, SearchText ?? string.Empty, queryOptions);
		}
	}
}
