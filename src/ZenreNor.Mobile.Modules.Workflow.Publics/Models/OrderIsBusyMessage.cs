/*
 * Message carrying one read-only flag, set at construction, saying whether an order is busy.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    public class OrderIsBusyMessage : IMessage
    {
        public bool IsBusy { get; }

        public OrderIsBusyMessage(bool isBusy)
        {
            IsBusy = isBusy;
        }
    }
}
