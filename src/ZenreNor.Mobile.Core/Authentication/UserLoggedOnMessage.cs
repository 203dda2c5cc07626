namespace ZenreNor.Mobile.Core.Authentication
{
    /// <summary>
    /// Message that is sent when a users has logged on
    /// </summary>
    public class UserLoggedOnMessage : IMessage
    {
        /// <summary>
        /// Only this assembly may create the message, so others can only subscribe to it.
        /// </summary>
        internal UserLoggedOnMessage()
        {
        }
    }
}
