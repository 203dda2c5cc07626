namespace ZenreNor.Mobile.Core.Authentication
{
    /// <summary>
    /// Message that is sent when the current user has logged off
    /// </summary>
    public class UserLoggedOffMessage : IMessage
    {
        /// <summary>
        /// Only this assembly may create the message, so others can only subscribe to it.
        /// </summary>
        internal UserLoggedOffMessage()
        {
        }
    }
}
