/*
 * The last link of the order chain: it sets the holder's order state locally from the global
 * action id and never calls NextStep. It returns null for an unknown action id, or when the state
 * already matches, which the holder reports as a failed action.
 */
using ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models.Enums;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.Handlers
{
    public class SetOrderStateHandler : OrderHandler
    {
        public SetOrderStateHandler() { }

        public SetOrderStateHandler(OrderHandler nextStep) : base(nextStep) { }

        public override async Task<OrderActivityHolder> ExecuteAsync(OrderActivityHolder activity, string globalActionId)
        {
            var orderState = GetOrderStateByGlobalActionId(globalActionId);
            // Example: "AFG" on an order that is already Completed maps to Completed, so the state
            // is unchanged and null is returned.
            if (orderState.HasValue && activity.OrderState != orderState.Value)
            {
                activity.OrderState = orderState.Value;
                return await Task.FromResult(activity);
            }

            return null;
        }

        private OrderState? GetOrderStateByGlobalActionId(string globalActionId)
        {
            // Example: completing a Required order sends "AFG" and gives Completed; sending "ACC"
            // afterwards gives Required again.
            switch (globalActionId)
            {
                case "ACC":
                case "AAN":
                    return OrderState.Required;
                case "AFG":
                    return OrderState.Completed;
                case "ANN":
                    return OrderState.Cancelled;
                default:
                    return null;
            }
        }
    }
}
