/*
 * Declares a billing message type that implements IMessage and carries no data.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Billing.Messages {
    internal sealed class AddActActionMessage : IMessage {
    }
}
