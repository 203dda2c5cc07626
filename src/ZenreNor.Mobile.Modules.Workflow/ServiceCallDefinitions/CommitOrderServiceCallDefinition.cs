/*
 * Sends an order's data source to the order service as a modification call at order level and
 * returns the resulting OrderModel.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.PlatformServices.Workflow.Contracts;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    // Ignore unused parameters in order to avoid unnecessary rename refactors and maintain consistency with other service call definitions.
    #pragma warning disable RCS1163

    internal class CommitOrderServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, OrderModel>
    {
        /// <summary>
        /// Kept from construction until ExecuteCallAsync runs, and only its DataSource is read. A
        /// null order therefore fails when the call runs, not in the constructor.
        /// </summary>
        private readonly Order _order;

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ModificationAccess;

        /// <summary>
        /// This is the same result class id as CreateOrderServiceCallDefinition, which also returns
        /// an OrderModel.
        /// </summary>
        protected override string ResultClassId { get; } = "ORDERCOM_ORDER";

        public CommitOrderServiceCallDefinition(Order order)
        {
            _order = order;
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Order;

        /// <inheritdoc />
        protected override async Task<OrderModel> ExecuteCallAsync(ServiceCallContext context)
        {
            // Built from the context only, with no data template or view, unlike the process-data
            // calls in this namespace.
            var serviceViewOptions = CreateViewOptions(context);

            return await GetService(context).PostOrderAsync(_order.DataSource, serviceViewOptions);
        }
    }
}
