/*
 * Message with no data; receivers react to the message type alone.
 */
namespace ZenreNor.Mobile.Core.Authentication
{
    internal sealed class ActiveSessionRestoredMessage : IMessage
    {

    }
}
