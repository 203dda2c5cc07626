/*
 * Asks the order service whether a workflow needs a linked object set for a given setting and
 * returns its bool answer; the constructor stores both references and ExecuteCallAsync passes them
 * on in that order.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.NeedsSettingLinkedObjectForWorkflowAsync))]
    internal class NeedsSettingLinkedObjectForWorkflowServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, bool>
    {
        private HiXObjectReference _workflowId;
        private HiXObjectReference _settingId;

        public NeedsSettingLinkedObjectForWorkflowServiceCallDefinition(HiXObjectReference workflowId, HiXObjectReference settingId)
        {
            _workflowId = workflowId;
            _settingId = settingId;
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.DirectOperationMHADataNeededAssumed; }
        }

        /// <summary>
        /// Has no initializer, so it stays null; the result here is a bool rather than an object of
        /// some class.
        /// </summary>
        protected override string ResultClassId { get; }

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            return await GetService(context).NeedsSettingLinkedObjectForWorkflowAsync(_workflowId, _settingId);
        }
    }
}
