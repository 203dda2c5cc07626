/*
 * Fetches the draft version of an order through GetOrderDraftAsync. It asks for the fixed
 * DraftOrderFieldValues data template together with a view name chosen by the caller, and returns
 * the resulting ExchangeObject, which the definition labels with the ORDERCOM_ORDER result class.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(IOrderServiceAsync), "GetOrderDraftAsync")]
	internal class GetDraftOrderServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GetDraftOrderServiceCallDefinition"/> class.
		/// </summary>
		/// <param name="workflowId">The identifier of the order.</param>
		/// <param name="view">The view.</param>
		public GetDraftOrderServiceCallDefinition(HiXObjectReference workflowId, string view)
		{
			// Unlike the finalize definition, view has no default value, so every caller passes
			// one explicitly, although it may still be null.
			_workflowId = workflowId;
			_view = view;
		}

		private HiXObjectReference _workflowId;
		/// <summary>
		/// This template name is used in every call, whatever view is chosen.
		/// </summary>
		private const string DataTemplate = "DraftOrderFieldValues";
		private string _view;

		/// <inheritdoc />
		protected override string ResultClassId { get; } = "ORDERCOM_ORDER";
		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Application;

		/// <inheritdoc />
		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			// The template and the caller's view are combined into one set of view options for the
			// draft request.
			ServiceViewOptions serviceViewOptions = CreateViewOptions(context, DataTemplate, _view);
			return await GetService(context).GetOrderDraftAsync(_workflowId, serviceViewOptions);
		}
	}
}
