/*
 * Continues a workflow through ContinueWorkflowV2Async and returns the process data as an
 * ExchangeObject. It sends the process data id, the posted values and the capabilities the client
 * supports. Unlike ContinueWorkflowServiceCallDefinition, it takes no view, always uses the
 * WorkflowProcessData template and carries no RequiresHasDataTemplate attribute.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.ContinueWorkflowV2Async))]
    internal class ContinueWorkflowWithCapabilitiesServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _workflowProcessDataId;
        private readonly Dictionary<HiXObjectReference, PostValue> _results;
        /// <summary>
        /// Only the reference is stored, so the list is not copied. Changes the caller makes before
        /// the call runs are sent.
        /// </summary>
        private readonly List<string> _supportedCapabilities;

        protected override string ResultClassId => "ORDERCOM_PROCDATA";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Order;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ModificationAccess;

        public ContinueWorkflowWithCapabilitiesServiceCallDefinition(
            HiXObjectReference workflowProcessDataId,
            Dictionary<HiXObjectReference, PostValue> results,
            List<string> supportedCapabilities)
        {
            _workflowProcessDataId = workflowProcessDataId;
            _results               = results;
            _supportedCapabilities = supportedCapabilities;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // A named argument sets only the template. The view argument is left out, so no
            // caller-chosen view reaches the options.
            var serviceViewOptions = CreateViewOptions(context, dataTemplate: "WorkflowProcessData");

            return await GetService(context).ContinueWorkflowV2Async(_workflowProcessDataId, _results, _supportedCapabilities, serviceViewOptions);
        }
    }
}
