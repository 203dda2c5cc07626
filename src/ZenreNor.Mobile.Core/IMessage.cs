namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Marks a class as a message that can be sent and subscribed to through the <see cref="Services.Interface.IMessagingService"/>.
    /// </summary>
    public interface IMessage
    {
    }
}
