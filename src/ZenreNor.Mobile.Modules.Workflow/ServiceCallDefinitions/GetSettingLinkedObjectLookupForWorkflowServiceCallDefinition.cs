/*
 * Runs a paged lookup of objects linked to a setting within a workflow. The constructor derives a
 * view name from the setting's first object id, or leaves it empty. ExecuteCallAsync sends the
 * workflow, the setting, and that view as query options. ResultClassId is never assigned, so it
 * stays null.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(IOrderServiceAsync), "GetSettingLinkedObjectLookupForWorkflowAsync")]
	internal class GetSettingLinkedObjectLookupForWorkflowServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>
	{
		/// <inheritdoc />
		public GetSettingLinkedObjectLookupForWorkflowServiceCallDefinition(HiXObjectReference workflowId, HiXObjectReference settingId)
		{
			_workflowId = workflowId;
			_settingId = settingId;
			_view = "";
			// A null or void setting keeps the empty view rather than failing.
			if (settingId != null && settingId.IsVoid == false)
			{
				// Only the first object id is used. Example: an id of 42 gives
				// ApplicationViewFolder + "SettingLinkedObject_42".
				_view = ApplicationInfo.ApplicationViewFolder + "SettingLinkedObject_" + settingId.ObjectIds[0];
			}
		}

		private HiXObjectReference _workflowId;
		private HiXObjectReference _settingId;
		private string _view;

		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Application;
		
		/// <inheritdoc />
		protected override string ResultClassId { get; }

		/// <inheritdoc />
		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			// No data template is passed; the query depends only on the derived view and the two
			// references.
			ServiceQueryOptions serviceQueryOptions = CreateQueryOptions(context, null, _view);
			return await GetService(context).GetSettingLinkedObjectLookupForWorkflowAsync(_workflowId,
				_settingId, serviceQueryOptions);
		}
	}
}
