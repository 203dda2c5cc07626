/*
 * Wraps the rest of the chain in the holder's IsProcessing flag. The flag is set before the next
 * step runs and cleared in finally, so it resets even when a later step throws.
 */
using ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.Handlers
{
    public class IsProcessingHandler : OrderHandler
    {
        public IsProcessingHandler(OrderHandler nextStep) : base(nextStep) { }

        public override async Task<OrderActivityHolder> ExecuteAsync(OrderActivityHolder holder, string globalActionId)
        {
            try
            {
                holder.IsProcessing = true;
                return await NextStep.ExecuteAsync(holder, globalActionId);
            }
            finally
            {
                holder.IsProcessing = false;
            }
        }
    }
}
