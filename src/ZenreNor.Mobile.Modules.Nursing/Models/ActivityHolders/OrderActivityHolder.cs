/*
 * Makes order activities actionable. Selecting or cancelling turns the current order state into a
 * global action id and runs it through the handler chain from the factory; a null result from the
 * chain shows a warning toast. Selecting a completed order that has a possible result object opens
 * that result instead. Setting OrderState rebuilds the item actions, so their availability follows
 * the new state.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Factories;
using ZenreNor.Mobile.Modules.Nursing.Handlers;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models.Enums;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders
{
    public class OrderActivityHolder : ActivityHolder
    {
        public OrderState OrderState
        {
            get => Activity.OrderState;
            set
            {
                Activity.OrderState = value;
                RaisePropertyChanged(nameof(OrderState));
                // Rebuilding the actions makes menus bound to ActivityItemActions re-evaluate
                // cancel availability for the new state.
                SetItemActions();
            }
        }

        public OrderHandler OrderHandler { get; }

        public OrderActivityHolder(Activity activity) : base(activity)
        {
            OrderHandler = OrderHandlerFactory.GetOrderHandlerWithGlobalActionForRepetion();
        }

        public override void SetActivity(Activity activity)
        {
            base.SetActivity(activity);
            // A null activity has no order state to take over, and the setter needs the activity.
            if (activity != null)
            {
                OrderState = activity.OrderState;
            }
        }

        protected override bool CanExecute()
        {
            // Selection is enabled only for Required and Completed orders.
            return OrderState.Equals(OrderState.Completed) || OrderState.Equals(OrderState.Required);
        }

        protected override Task ExecuteAsync()
        {
            // A Completed order without a possible result object falls through to "ACC", which
            // reopens it.
            if (Activity.OrderState.Equals(OrderState.Completed) && Activity.HasPossibleResultObject)
                return ShowResultObjectAsync();

            string globalActionId = GetCompleteOrderGlobalActionId();
            return ExecuteOrderHandlerForActivitAsync(globalActionId);
        }

        protected override async Task CancelActivityAsync()
        {
            string globalActionId = GetCancelOrderGlobalActionId();
            await ExecuteOrderHandlerForActivitAsync(globalActionId);
        }

        protected override bool CanCancelActivity()
        {
            return !Activity.OrderState.Equals(OrderState.Completed);
        }

        /// <summary>
        /// Example: Required gives "AFG", which completes the order; Completed gives "ACC", which
        /// returns it to Required. Any other state gives an empty string, which
        /// ExecuteOrderHandlerForActivitAsync ignores.
        /// </summary>
        private string GetCompleteOrderGlobalActionId()
        {
            if (OrderState.Equals(OrderState.Required)) return "AFG";
            if (OrderState.Equals(OrderState.Completed)) return "ACC";
            return string.Empty;
        }

        private string GetCancelOrderGlobalActionId()
        {
            // Cancelled or RequestCancel gives "ACC", which SetOrderStateHandler maps back to
            // Required.
            if (OrderState.Equals(OrderState.Required)) return "ANN";
            if (OrderState.Equals(OrderState.Cancelled) || OrderState.Equals(OrderState.RequestCancel)) return "ACC";
            return string.Empty;
        }

        private async Task ExecuteOrderHandlerForActivitAsync(string globalActionId)
        {
            // The IsProcessing guard drops a second request while the chain is running, since
            // IsProcessingHandler keeps the flag set for the whole run.
            if (string.IsNullOrEmpty(globalActionId) || IsProcessing)
                return;

            var result = await OrderHandler.ExecuteAsync(this, globalActionId);
            // A null result means one of the chain's steps failed or returned nothing.
            if (result == null)
            {
                string message = ResourceService.GetResource("Nursing", "InvalidOrderResultMessage");
                await NavigationService.ShowToastAsync(message, true, ToastDuration.Short, ToastType.Warning);
            }
        }

        private Task ShowResultObjectAsync()
        {
            // Only result objects with this class id are opened; anything else, including a null
            // result, shows a warning toast.
            if (ResultObject != null && ResultObject.ObjectId.ClassId.Equals("VRLIJST_LSTOPSLG"))
            {
                return ActionLink.ExecuteAsync("AnswerSet/ShowAnswerSetResultView", ResultObject.ObjectId);
            }

            string message = ResourceService.GetResource("Nursing", "CouldNotOpenActivityResultObject");
            return NavigationService.ShowToastAsync(message, true, ToastDuration.Short, ToastType.Warning);
        }
    }
}
