/*
 * Requests the locations lookup for one workflow from IOrderServiceAsync as a paged collection.
 * The constructor keeps the workflow reference and an optional view. ExecuteCallAsync turns the
 * context, the template name and the view into query options, calls the service with the workflow
 * reference and returns the ExchangeCollection it gets back.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
	///<summary>
	/// Call for <see cref="IOrderServiceAsync.GetLocationsLookupForWorkflowAsync" />
	///</summary>
	[RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetLocationsLookupForWorkflowAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	public class GetLocationsLookupForWorkflowServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>, IPerformLiveCallDuringOfflineMode
	{
		// grabbed from the old AIPs
		protected override string ResultClassId { get; } = "CSZISLIB_LOCCODE";

		/// <summary>
		/// The attribute above and CreateQueryOptions both read this constant, so the template that
		/// is required and the one requested cannot differ; attribute arguments need a compile-time
		/// constant.
		/// </summary>
		private const string DataTemplate = "WorkflowLocationsLookup";

		/// <summary>
		/// Assigned only in the constructor and used as-is in the service call.
		/// </summary>
		private HiXObjectReference _workflowId;
		private string _view;

		///<summary>
		/// <see cref="GetLocationsLookupForWorkflowServiceCallDefinition" />
		///</summary>
		///<param name="workflowId">Reference to the workflow.</param>
		public GetLocationsLookupForWorkflowServiceCallDefinition(HiXObjectReference workflowId, string view = null)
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
			// The view may be null here, because the constructor default is null.
			ServiceQueryOptions queryOptions = CreateQueryOptions(context, DataTemplate, _view);
			return await GetService(context).GetLocationsLookupForWorkflowAsync(_workflowId, queryOptions);
		}
	}
}
