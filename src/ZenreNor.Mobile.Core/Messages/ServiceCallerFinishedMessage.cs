namespace ZenreNor.Mobile.Core.Messages
{
    /// <summary>Bericht dat wordt uitgestuurd wanneer een service call zonder fout afgerond is.</summary>
    public sealed class ServiceCallerFinishedMessage : IMessage
    {
        internal ServiceCallerFinishedMessage()
        {
        }
    }
}
