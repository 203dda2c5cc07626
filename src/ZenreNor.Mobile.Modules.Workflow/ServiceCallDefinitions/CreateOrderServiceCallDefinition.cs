/*
 * Creates an order from a definition id and an optional linked object id and returns it as an
 * OrderModel, without building view options.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    internal class CreateOrderServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, OrderModel>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _definitionId;
        /// <summary>
        /// Passed to CreateOrderAsync as given, null included. Unlike the process-data creation
        /// calls, there is no branch on it here.
        /// </summary>
        private readonly HiXObjectReference _linkedObjectId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Order;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ModificationAccess;

        /// <summary>
        /// Shared with CommitOrderServiceCallDefinition, the other call here that returns an
        /// OrderModel.
        /// </summary>
        protected override string ResultClassId { get; } = "ORDERCOM_ORDER";

        public CreateOrderServiceCallDefinition(HiXObjectReference definitionId, HiXObjectReference linkedObjectId)
        {
            _definitionId   = definitionId;
            _linkedObjectId = linkedObjectId;
        }

        protected override async Task<OrderModel> ExecuteCallAsync(ServiceCallContext context)
        {
            // The context is used only to get the service.
            return await GetService(context).CreateOrderAsync(_definitionId, _linkedObjectId);
        }
    }
}
