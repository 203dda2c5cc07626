/*
 * Runs a global action on an order through DoGlobalActionV2Async and returns the resulting process
 * data as an ExchangeObject. It sends the order id, the action id and the client's supported
 * capabilities.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <summary>
    /// Unlike the continue calls and the objects-provider creation call, this class does not
    /// implement IPerformLiveCallDuringOfflineMode.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.DoGlobalActionV2Async))]
    internal class DoGlobalActionUsingWorkflowProcessDataServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>
    {
        private readonly HiXObjectReference _orderId;
        private readonly HiXObjectReference _globalActionId;
        /// <summary>
        /// Only the reference is stored, and the list is read when the call runs.
        /// </summary>
        private readonly List<string> _supportedCapabilities;

        protected override string ResultClassId => "ORDERCOM_PROCDATA";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Order;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ModificationAccess;

        public DoGlobalActionUsingWorkflowProcessDataServiceCallDefinition(HiXObjectReference orderId, HiXObjectReference globalActionId, List<string> supportedCapabilities)
        {
            _orderId               = orderId;
            _globalActionId        = globalActionId;
            _supportedCapabilities = supportedCapabilities;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // These are the same options DoTransitionServiceCallDefinition and
            // ContinueWorkflowWithCapabilitiesServiceCallDefinition build: the fixed
            // WorkflowProcessData template and no view.
            var serviceViewOptions = CreateViewOptions(context, dataTemplate: "WorkflowProcessData");

            // The ids are forwarded without checks.
            return await GetService(context).DoGlobalActionV2Async(_orderId, _globalActionId, _supportedCapabilities, serviceViewOptions);
        }
    }
}
