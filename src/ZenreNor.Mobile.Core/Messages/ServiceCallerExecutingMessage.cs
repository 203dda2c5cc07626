namespace ZenreNor.Mobile.Core.Messages
{
    /// <summary>Bericht dat wordt uitgestuurd wanneer een service call gestart wordt.</summary>
    public sealed class ServiceCallerExecutingMessage : IMessage
    {
        internal ServiceCallerExecutingMessage()
        {
        }
    }
}
