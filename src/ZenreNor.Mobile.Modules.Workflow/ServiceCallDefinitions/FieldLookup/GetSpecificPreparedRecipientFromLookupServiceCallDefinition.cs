/*
 * Narrows the inherited prepared-recipients lookup to one recipient, identified by a user and role
 * pair. The constructor stores that item and passes the workflow and activity references to the
 * base class. The overrides supply the data template and a filter that both ids must satisfy.
 */
using ZenreNor.Mobile.Core.Data.Has;
using Has = ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.FieldLookup
{
	/// <summary>
	/// Service call definition for fetching a specific prepared recipient of an order.
	/// </summary>
	[Has.RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetPreparedRecipientsLookupAsync))]
	[Has.RequiresHasDataTemplate("PreparedRecipientsLookup")]
	public class GetSpecificPreparedRecipientFromLookupServiceCallDefinition : GetPreparedRecipientsLookupServiceCallDefinition
	{
		private const string DataTemplate = "PreparedRecipientsLookup";
		private readonly HiXObjectReference _specificItem;
		
		/// <inheritdoc />
		public GetSpecificPreparedRecipientFromLookupServiceCallDefinition(HiXObjectReference specificItem, HiXObjectReference workflowId, HiXObjectReference activityId) : base(workflowId, activityId)
		{
			_specificItem = specificItem;
		}

		/// <inheritdoc />
		protected override string GetDataTemplate => DataTemplate;

		/// <summary>
		/// Get the filter.
		/// </summary>
		/// <returns>The filter.</returns>
		protected override FilterSet GetFilter()
		{
			// An intersection requires every added expression to hold. A user listed under several
			// roles therefore matches only the entry for the given role.
			var filters = new FilterSet(FilterType.Intersection);

			// The specific item must carry at least two object ids: index 0 is the user id and
			// index 1 is the role id. For example, ids "u1" and "r2" give UserId = u1 and RoleId =
			// r2.
			var filterUserId = new FilterExpression("UserId", FilterOperator.Equal, new FilterStringValue(_specificItem.ObjectIds[0]));
			var filterRoleId = new FilterExpression("RoleId", FilterOperator.Equal, new FilterStringValue(_specificItem.ObjectIds[1]));

			filters.Filters.Add(filterUserId);			
			filters.Filters.Add(filterRoleId);

			return filters;
		}
	}
}
