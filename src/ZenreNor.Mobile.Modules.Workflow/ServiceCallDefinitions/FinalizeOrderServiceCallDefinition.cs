/*
 * Wraps one call to the order service's FinalizeOrderAsync for a single order. The constructor
 * stores the order reference and an optional view name, and ExecuteCallAsync turns them into view
 * options when the HasServiceCallDefinition base runs it with a ServiceCallContext. It returns the
 * service's ExchangeObject unchanged, and its data access mode is MasterCallGroup where the read
 * definitions in this folder use ReadCallGroup.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
	/// <summary>
	/// Names the same service interface and operation that ExecuteCallAsync invokes, so the two
	/// must be kept in step.
	/// </summary>
	[RequiresHasOperation(typeof(IOrderServiceAsync), "FinalizeOrderAsync")]
	internal class FinalizeOrderServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FinalizeOrderServiceCallDefinition"/> class.
		/// </summary>
		/// <param name="workflowId">The identifier of the order to finalize.</param>
		/// <param name="view">The view.</param>
		public FinalizeOrderServiceCallDefinition(HiXObjectReference workflowId, string view = null)
		{
			// The values are kept as given, and neither is checked here.
			_workflowId = workflowId;
			_view = view;
		}

		private HiXObjectReference _workflowId;
		private string _view;

		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Application;
		/// <inheritdoc />
		protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } =
			ServiceCallDefinitionDataAccessMode.MasterCallGroup;
		/// <inheritdoc />
		protected override string ResultClassId { get; } = "ORDERCOM_ORDER";
		/// <inheritdoc />
		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			// No data template name is passed, so only the view name goes into the options; it is
			// null when the constructor default is used.
			ServiceViewOptions serviceViewOptions = CreateViewOptions(context, null, _view);
			return await GetService(context).FinalizeOrderAsync(_workflowId, serviceViewOptions);
		}
	}
}
