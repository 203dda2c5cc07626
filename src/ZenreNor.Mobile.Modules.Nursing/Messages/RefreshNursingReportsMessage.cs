/*
 * An empty message; its type alone is the signal to subscribers of the messaging service.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Nursing.Messages
{
    public class RefreshNursingReportsMessage : IMessage
    {
    }
}
