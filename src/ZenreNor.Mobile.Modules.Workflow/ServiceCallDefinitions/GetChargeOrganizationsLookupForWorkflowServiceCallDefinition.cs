/*
 * Requests the charge organizations lookup for one workflow from IOrderServiceAsync as a paged
 * collection. The constructor stores the workflow reference and an optional view. ExecuteCallAsync
 * then builds query options from the call context, the data template name and that view. It passes
 * the workflow reference and those options to the service and returns the service's
 * ExchangeCollection as is.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
	/// <summary>
	/// Call for <see cref="IOrderServiceAsync.GetChargeOrganizationsLookupForWorkflowAsync"/>.
	/// </summary>
	[RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetChargeOrganizationsLookupForWorkflowAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	internal class GetChargeOrganizationsLookupForWorkflowServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>, IPerformLiveCallDuringOfflineMode
	{
		// grabbed from the old AIPs
		protected override string ResultClassId { get; } = "CSZISLIB_TBI";
		/// <summary>
		/// This is a const because the RequiresHasDataTemplate attribute argument must be a
		/// compile-time constant, and the same value is also given to CreateQueryOptions, so the
		/// declared template and the requested one stay the same.
		/// </summary>
		private const string DataTemplate = "WorkflowChargeOrganization";

		/// <summary>
		/// Set once in the constructor and sent unchanged as the first argument of the service
		/// call.
		/// </summary>
		private HiXObjectReference _workflowId;
		private string _view;

		/// <summary>
		///  <see cref="GetChargeOrganizationsLookupForWorkflowServiceCallDefinition"/>
		/// </summary>
		/// <param name="workflowId">Reference to the workflow.</param>
		public GetChargeOrganizationsLookupForWorkflowServiceCallDefinition(HiXObjectReference workflowId, string view = null)
		{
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
			// When no view was given, null is passed through here.
			ServiceQueryOptions options = CreateQueryOptions(context, DataTemplate, _view);

			return await GetService(context).GetChargeOrganizationsLookupForWorkflowAsync(_workflowId, options);
		}
	}
}
