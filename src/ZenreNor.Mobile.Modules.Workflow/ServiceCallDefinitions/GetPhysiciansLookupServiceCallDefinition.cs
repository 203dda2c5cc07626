using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
	/// <summary>
	/// Call for <see cref="IOrderServiceAsync.GetPhysiciansLookupForWorkflowAsync"/>.
	/// </summary>
	[RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetPhysiciansLookupForWorkflowAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	internal class GetPhysiciansLookupServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>, IPerformLiveCallDuringOfflineMode
	{
		// grabbed from the old AIPs
		protected override string ResultClassId { get; } = "CSZISLIB_ARTS";

		/// <summary>
		/// Protected rather than private so subclasses that override GetFilter can use it; it is
		/// also named by the RequiresHasDataTemplate attribute.
		/// </summary>
		protected const string DataTemplate = "PhysicianTemplate";

		private HiXObjectReference _workflowId;
		private string _view;

		/// <summary>
		///  <see cref="GetPhysiciansLookupServiceCallDefinition"/>
		/// </summary>
		/// <param name="workflowId">Reference to the workflow.</param>
		public GetPhysiciansLookupServiceCallDefinition(HiXObjectReference workflowId, string view = null)
		{
			// A null view is the default and is passed through to CreateQueryOptions as is.
			_workflowId = workflowId;
			_view = view;
		}

		/// <summary>
		/// <see cref="HasServiceCallDefinition{TService,TServiceReturnType}.Level" />
		/// </summary>
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;

		/// <summary>
		/// <see cref="HasServiceCallDefinition{TService,TServiceReturnType}.ExecuteCallAsync" />
		/// </summary>
		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			// Built fresh on each call, so a filter set here applies only to this page request.
			ServiceQueryOptions options = CreateQueryOptions(context, DataTemplate, _view);
			FilterSet filter = GetFilter();
			// With no filter, whatever FilterOptions CreateQueryOptions produced are left as they
			// are rather than overwritten with null.
			if (filter != null)
			{
				options.FilterOptions = filter;
			}

			// Goes out live even in offline mode because the class implements
			// IPerformLiveCallDuringOfflineMode.
			return await GetService(context).GetPhysiciansLookupForWorkflowAsync(_workflowId, options);
		}

		/// <summary>
		/// Override to filter on the server. This might reduce the number of responses from the server.
		/// </summary>
		/// <returns>The FilterSet with these filter options.</returns>
		protected virtual FilterSet GetFilter()
		{
			// The base class applies no server-side filter.
			return null;
		}
	}
}
