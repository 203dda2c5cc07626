using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Admittance.Enums;

namespace ZenreNor.Mobile.Modules.Admittance.Messages
{
    /// <summary>
    /// Sent by a bed (the sender) to add it to or remove it from the user's own beds.
    /// </summary>
    internal sealed class MyBedsActionMessage : IMessage
    {
        /// <summary>
        /// Whether the bed is added or removed.
        /// </summary>
        public MyBedsAction Action { get; set; }
    }
}
