namespace ZenreNor.Mobile.Core.Authentication.Messages
{
    using ZenreNor.Mobile.Core.Services.Interface;

    /// <summary>
    /// Message which is sent when an authentication is in progress.
    /// </summary>
    internal sealed class AuthenticationInProgressMessage : IMessage
    {
        /// <summary>
        /// Carries no data. Subscribers react to the message type alone.
        /// </summary>
        public AuthenticationInProgressMessage()
        {
        }
    }
}
