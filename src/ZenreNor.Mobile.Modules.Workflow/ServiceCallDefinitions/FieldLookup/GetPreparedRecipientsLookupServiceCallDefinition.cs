/*
 * Fetches prepared recipients for one workflow activity from the order service as a paged lookup.
 * The template declared in the class attribute is also the default template sent. GetDataTemplate
 * and GetFilter are virtual hooks that ExecuteCallAsync reads on every call, so a subclass can
 * change the template or add a filter. The workflow and activity references are then passed with
 * those options.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.PlatformServices.Workflow.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.FieldLookup
{
	/// <summary>
	/// <para>Retrieves a lookup of prepared recipients.</para>
	/// </summary>
	[RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetPreparedRecipientsLookupAsync))]
	[RequiresHasDataTemplate(GetPreparedRecipientsLookupServiceCallDefinition.DataTemplate)]
	public class GetPreparedRecipientsLookupServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>
	{
		private readonly HiXObjectReference _workflowId;
		private readonly HiXObjectReference _activityId;

		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.System;

		/// <inheritdoc />
		protected override string ResultClassId => "ORDERCOM_PREP_ONTV";

		/// <summary>
		/// The RequiresHasDataTemplate attribute uses this same constant, so the declared
		/// requirement and the default template always match.
		/// </summary>
		private const string DataTemplate = "PreparedRecipientsLookup";

		/// <inheritdoc />
		public GetPreparedRecipientsLookupServiceCallDefinition(HiXObjectReference workflowId, HiXObjectReference activityId)
		{
			_workflowId = workflowId;
			_activityId = activityId;
		}

		/// <summary>
		/// An override changes the template that is sent, but not the one declared in the
		/// attribute.
		/// </summary>
		protected virtual string GetDataTemplate => DataTemplate;

		protected virtual FilterSet GetFilter()
		{
			// The base returns no filter, so the query options keep whatever filter
			// CreateQueryOptions gave them.
			return null;
		}

		/// <inheritdoc />
		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			ServiceQueryOptions queryOptions = CreateQueryOptions(context, GetDataTemplate);
			FilterSet filter = GetFilter();
			// Only a non-null filter is assigned, so a null from an override never overwrites the
			// existing filter options.
			if (filter != null)
			{
				queryOptions.FilterOptions = filter;
			}

			return await GetService(context).GetPreparedRecipientsLookupAsync(_workflowId, _activityId, queryOptions);
		}
	}
}
