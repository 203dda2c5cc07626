/*
 * Fires a workflow transition on an order through DoTransitionAsync and returns the process data
 * as an ExchangeObject. It passes the order id, the transition id and the supported capabilities.
 * It has the same shape as DoGlobalActionUsingWorkflowProcessDataServiceCallDefinition and differs
 * only in the id it sends and the operation it calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.DoTransitionAsync))]
    internal class DoTransitionServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>
    {
        private readonly HiXObjectReference _orderId;
        private readonly HiXObjectReference _transitionId;
        /// <summary>
        /// Null or empty lists are forwarded unchanged, since nothing here checks them.
        /// </summary>
        private readonly List<string> _supportedCapabilities;

        protected override string ResultClassId => "ORDERCOM_PROCDATA";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Order;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ModificationAccess;

        public DoTransitionServiceCallDefinition(HiXObjectReference orderId, HiXObjectReference transitionId, List<string> supportedCapabilities)
        {
            _orderId               = orderId;
            _transitionId          = transitionId;
            _supportedCapabilities = supportedCapabilities;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The options come from the call context, with the fixed WorkflowProcessData template
            // and no view.
            var serviceViewOptions = CreateViewOptions(context, dataTemplate: "WorkflowProcessData");

            return await GetService(context).DoTransitionAsync(_orderId, _transitionId, _supportedCapabilities, serviceViewOptions);
        }
    }
}
