/*
 * Builds the order handler chain, with each step wrapping the next: processing flag, global
 * action, activity refresh, then the local order state.
 */
using ZenreNor.Mobile.Modules.Nursing.Handlers;

namespace ZenreNor.Mobile.Modules.Nursing.Factories
{
    static class OrderHandlerFactory
    {
        internal static OrderHandler GetOrderHandlerWithGlobalActionForRepetion()
        {
            return new IsProcessingHandler(new DoGlobalActionWithRepetionHandler(new RefreshActivityHandler(new SetOrderStateHandler())));
        }
    }
}
