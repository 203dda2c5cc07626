/*
 * Makes one write call to the order service: the constructor captures an environment variable
 * reference and a linked object reference, and ExecuteCallAsync passes both to
 * CreateOrderForEnvironmentVariableAsync and returns the OrderModel it yields.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    internal class CreateOrderForEnvironmentServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, OrderModel>
    {
        private readonly HiXObjectReference _linkedObjectId;
        private readonly HiXObjectReference _environmentVariableId;

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.DirectOperationMHADataNeededAssumed; }
        }

        /// <summary>
        /// Marked Write, while every other definition beside it that declares a data access mode
        /// uses Read.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Write;

        protected override string ResultClassId { get; } = "ORDERCOM_ORDER";

        public CreateOrderForEnvironmentServiceCallDefinition(HiXObjectReference environmentVariableId, HiXObjectReference linkedObjectId)
        {
            _environmentVariableId = environmentVariableId;
            _linkedObjectId = linkedObjectId;
        }

        protected override async Task<OrderModel> ExecuteCallAsync(ServiceCallContext context)
        {
            // Arguments go to the service in constructor order, environment variable first;
            // neither reference is checked for null, so both reach the service exactly as given.
            return await GetService(context).CreateOrderForEnvironmentVariableAsync(_environmentVariableId, _linkedObjectId);
        }
    }
}
