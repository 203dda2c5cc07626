namespace ZenreNor.Mobile.Core.Authentication.Messages
{
    using ZenreNor.Mobile.Core.Services.Interface;

    /// <summary>
    /// Message which is sent when the app is resuming.
    /// </summary>
    public sealed class AppResumingMessage : IMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AppResumingMessage"/> class.
        /// </summary>
        public AppResumingMessage()
        {
        }
    }
}
