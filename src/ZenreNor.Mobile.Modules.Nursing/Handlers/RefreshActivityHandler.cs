/*
 * Reloads an order's activity from the server after a global action. For a non-virtual id, a
 * successful fetch replaces the holder's activity and broadcasts a MyShiftMessage to refresh bed
 * occupation. The chain then ends there and the next step is skipped. Otherwise it asks the
 * activity plan to refresh and hands over to the next step, or returns the holder when there is no
 * next step.
 */
using ZenreNor.Mobile.Modules.Nursing.Messages;
using ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders;
using ZenreNor.Mobile.Modules.Nursing.Publics.Messages;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.Handlers
{
    public class RefreshActivityHandler : OrderHandler
    {
        public RefreshActivityHandler() { }

        public RefreshActivityHandler(OrderHandler nextStep) : base(nextStep) { }

        public async override Task<OrderActivityHolder> ExecuteAsync(OrderActivityHolder holder, string globalActionId)
        {
            HiXObjectReference activityId = holder.Activity.ObjectId;
            // A null id or a virtual id skips the fetch and goes straight to the fallback.
            if (activityId != null && !IsVirtual(activityId))
            {
                try
                {
                    var result = await ActivityPlanRepository.Instance.GetNursingActivityServiceCaller(activityId).ExecuteAsync();
                    if (result.DidExecute && result.Result != null)
                    {
                        holder.SetActivity(result.Result);
                        MessagingService.Send(new MyShiftMessage { Action = Publics.Models.Enums.MyShiftBedOccupationAction.RefreshBedOccupation, Activity = holder.Activity }, this);

                        return holder;
                    }
                }
                catch (Exception e)
                {
                    // Errors are logged and fall through to the fallback instead of failing the
                    // chain.
                    LogService.LogError(e.ToString());
                }
            }

            // This fallback also runs when the fetch fails or returns nothing; only here the next
            // step sets the local state.
            MessagingService.Send(new RefreshActivityPlanMessage(), this);
            return NextStep != null ? await NextStep.ExecuteAsync(holder, globalActionId) : holder;
        }

        /// <summary>
        /// An id counts as virtual if any part parses as a negative integer. For example,
        /// ["12","-3"] is virtual, while ["12","abc"] is not, because parts that are not numbers
        /// are skipped.
        /// </summary>
        public bool IsVirtual(HiXObjectReference objectId)
        {
            foreach (var id in objectId.ObjectIds)
            {
                if (int.TryParse(id, out int intId) && intId < 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
