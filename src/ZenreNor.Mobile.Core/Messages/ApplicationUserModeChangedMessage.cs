namespace ZenreNor.Mobile.Core.Messages
{
    /// <summary>Bericht dat wordt uitgestuurd wanneer de <see cref="ApplicationInfo.ApplicationUserMode"/> veranderd is.</summary>
    public sealed class ApplicationUserModeChangedMessage : IMessage
    {
        internal ApplicationUserModeChangedMessage()
        {
        }
    }
}
