/*
 * Posts the held order's DataSource through IOrderServiceAsync and returns the OrderModel the
 * service sends back. The call is declared read-only, at view level, with ORDERCOM_ORDER as its
 * result class, and it carries the IPerformLiveCallDuringOfflineMode marker.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.PlatformServices.Workflow.Contracts;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Repositories
{
    internal class PostOrderServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, OrderModel>, IPerformLiveCallDuringOfflineMode
    {
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } =
            ServiceCallDefinitionDataAccessMode.OnlyRead;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.View;

        protected override string ResultClassId { get; } = "ORDERCOM_ORDER";
        
        private Order order;
        
        public PostOrderServiceCallDefinition(Order order)
        {
            this.order = order;
        }

        protected override async Task<OrderModel> ExecuteCallAsync(ServiceCallContext context)
        {
            // View options are built from the call context with view-dependent service data, and
            // the order's current DataSource is sent with them.
            var viewOptions = CreateViewOptions(context, serviceDataOptions: ZenreNor.PlatformServices.Shared.Protocol.ServiceDataOptions.ViewDependent);
            return await GetService(context).PostOrderAsync(order.DataSource, viewOptions);
        }
    }
}
