/*
 * Empty marker message with no payload; its type alone carries meaning.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Agenda.Messages
{
    internal sealed class DiscardPageMessage : IMessage
    {
    }
}
