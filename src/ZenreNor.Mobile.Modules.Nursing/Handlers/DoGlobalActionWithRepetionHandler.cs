/*
 * A chain step that runs a global action on an order's repetition through ActionLink, and passes
 * the holder on only when that action completed. On completion it replaces the order's ObjectId
 * with the returned id. For activities with composite ids it also rewrites the second part, so a
 * later refresh fetches the updated activity. Any exception is logged with the order id and action
 * id and, like an incomplete result, ends the chain with null.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders;
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Nursing.Handlers
{
    internal class DoGlobalActionWithRepetionHandler : OrderHandler
    {
        public DoGlobalActionWithRepetionHandler(OrderHandler nextStep) : base(nextStep) { }

        public override async Task<OrderActivityHolder> ExecuteAsync(OrderActivityHolder holder, string globalActionId)
        {
            try
            {
                var wasOrderCompletedSuccessfully = await DoGlobalActionAsync(holder, globalActionId);
                if (!wasOrderCompletedSuccessfully)
                    return null;

                return await NextStep?.ExecuteAsync(holder, globalActionId);
            }
            catch (Exception exception)
            {
                LogService.LogException(exception, string.Format(ResourceService.GetResource("Nursing", "DoGlobalActionHandlerLogWithMessage_Text"),
                    holder.Activity.Order.ObjectId, globalActionId));
            }

            return null;
        }

        private async Task<bool> DoGlobalActionAsync(OrderActivityHolder holder, string globalActionId)
        {
            HiXObjectReference orderId = holder.Activity.Order.ObjectId;
            IPatientInfo patientInfo = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;
            var doGlobalActionResult = await ActionLink.ExecuteAsync<Workflow.Publics.Models.IOrder>("Order/DoGlobalActionAsync",
                orderId,
                holder.Activity.Order.Repetition.ObjectId,
                holder.Activity.Order.StartDateTime,
                new HiXObjectReference("ORDERCOM_GLOBACT", globalActionId),
                patientInfo);
            // A null result and an uncompleted result both count as failure, and the holder is
            // left unchanged.
            if (doGlobalActionResult != null && doGlobalActionResult.IsCompleted)
            {
                holder.Activity.Order.ObjectId = doGlobalActionResult.ObjectId;
                // Only composite activity ids, those with more than one part, carry the order id;
                // single-part ids keep their value.
                if (holder.Activity.ObjectId.ObjectIds.Count() > 1)
                {
                    UpdateActivityId(holder.Activity, doGlobalActionResult.ObjectId);
                }
                return true;
            }

            return false;
        }

        private void UpdateActivityId(Models.Activity activity, HiXObjectReference orderId)
        {
            string[] objectIds = activity.ObjectId.ObjectIds;
            // Example: activity id parts ["12","34"] with returned order id ["56"] become
            // ["12","56"] under the same class id.
            objectIds[1] = orderId.ObjectIds[0];
            activity.ObjectId = new HiXObjectReference(activity.ObjectId.ClassId, objectIds);
        }                   
    }
}
