/*
 * Empty IMessage type; its arrival is the whole message, no data.
 */
using ZenreNor.Mobile.Core;
namespace ZenreNor.Mobile.Modules.Dcr.Publics.Messages
{
    public sealed class AttentionsChangedMessage : IMessage
    {
    }
}
