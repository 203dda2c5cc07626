/*
 * Sends an order's data source to TraverseOrderAsync and returns the OrderModel the service
 * yields, as a read-mode call marked to run live during offline mode.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.PlatformServices.Workflow.Contracts;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    internal class TraverseOrderServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, OrderModel>, IPerformLiveCallDuringOfflineMode
    {
        private readonly Order _order;

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.DirectOperationMHADataNeededAssumed; }
        }

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Read;

        protected override string ResultClassId { get; } = "ORDERCOM_ORDER";

        public TraverseOrderServiceCallDefinition(Order order)
        {
            _order = order;
        }

        protected override async Task<OrderModel> ExecuteCallAsync(ServiceCallContext context)
        {
            // DataSource is read when the call runs, not in the constructor, so a null order
            // passes construction and only fails here.
            return await GetService(context).TraverseOrderAsync(_order.DataSource);
        }
    }
}
