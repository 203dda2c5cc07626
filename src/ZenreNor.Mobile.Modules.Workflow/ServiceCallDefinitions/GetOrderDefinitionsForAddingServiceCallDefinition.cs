/*
 * Lists the order definitions that the current user may add as new orders on mobile. An optional
 * FilterSet passed to the constructor narrows the query. At call time a version check picks the
 * template name, query options are built from it, the filter is attached, and the service returns
 * an ExchangeCollection.
 */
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
	/// <summary>
	/// The required template is the older OrderDefinition name, which is also the fallback that the
	/// version check may return.
	/// </summary>
	[RequiresHasDataTemplate("OrderDefinition")]
	[RequiresHasOperation(typeof(IOrderServiceAsync), "GetMyMobileOrderDefinitionsForAddingOrdersAsync")]
	internal class GetOrderDefinitionsForAddingServiceCallDefinition
		: HasServiceCallDefinition<IOrderServiceAsync, ExchangeCollection>, ISupportsCache
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GetOrderDefinitionsForAddingServiceCallDefinition"/> class.
		/// </summary>
		/// <param name="filter">The filter.</param>
		public GetOrderDefinitionsForAddingServiceCallDefinition(FilterSet filter = null)
		{
			// A null filter is allowed and is passed to the service as it is.
			_filter = filter;
		}

		/// <inheritdoc />
		protected override string ResultClassId { get; } = "ORDERCOM_ORDDEF";

		/// <summary>
		/// This is the only state of the definition; it is set once and never changed.
		/// </summary>
		private readonly FilterSet _filter;

		/// <inheritdoc />
		public IEnumerable<CacheInput> Inputs => null;

		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Module;
		/// <inheritdoc />
		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			// Picks between OrderDefinition_V2 and the older OrderDefinition name, so one
			// definition can work with either template.
			string dataTemplate = await VersionChecker.DataTemplateVersionerAsync("OrderDefinition_V2", "OrderDefinition");

			ServiceQueryOptions serviceQueryOptions = CreateQueryOptions(context, dataTemplate, null);
			// Assigned after the options are created, so it replaces whatever filter
			// CreateQueryOptions set, even when _filter is null.
			serviceQueryOptions.FilterOptions = _filter;

			return await GetService(context).GetMyMobileOrderDefinitionsForAddingOrdersAsync(serviceQueryOptions);
		}
	}
}
