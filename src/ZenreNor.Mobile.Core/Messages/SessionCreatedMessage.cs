namespace ZenreNor.Mobile.Core.Messages
{
    /// <summary>Bericht dat wordt uitgestuurd wanneer een nieuwe (offline) sessie aangemaakt wordt.</summary>
    internal sealed class SessionCreatedMessage : IMessage
    {
    }
}
