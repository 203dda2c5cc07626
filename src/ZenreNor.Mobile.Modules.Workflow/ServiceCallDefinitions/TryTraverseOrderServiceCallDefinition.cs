/*
 * Asks the order service to traverse an order and returns the resulting OrderModel. The order is
 * fixed at construction, and only its DataSource is sent on execution. No view options or data
 * template go with the call.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.PlatformServices.Workflow.Contracts;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;
using static ZenreNor.Mobile.Modules.Workflow.Constants;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <summary>
    /// Traverses the given order back to its primary settings and the
    /// extracts the datasources for the breadcrumbs.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.TryTraverseOrderAsync))]
    internal class TryTraverseOrderServiceCallDefinition : HasServiceCallDefinition<
        IOrderServiceAsync, OrderModel>
    {
        /// <summary>
        /// Only DataSource is read from this field, and only at execution time. A null order
        /// therefore throws then, not in the constructor.
        /// </summary>
        private readonly Order _order;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HasMinimal;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
            = ServiceCallDefinitionDataAccessMode.ReadWrite;

        /// <summary>
        /// The same result class as the one used by TryGlobalActionServiceCallDefinition.
        /// </summary>
        protected override string ResultClassId { get; } = "ORDERCOM_ORDER";

        public TryTraverseOrderServiceCallDefinition(Order order)
        {
            _order = order;
        }

        /// <inheritdoc />
        protected override async Task<OrderModel> ExecuteCallAsync(ServiceCallContext context)
        {
            var service = GetService(context);
            return await service.TryTraverseOrderAsync(_order.DataSource);
        }
    }
}
