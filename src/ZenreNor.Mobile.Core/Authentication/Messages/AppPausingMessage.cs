namespace ZenreNor.Mobile.Core.Authentication.Messages
{
    using ZenreNor.Mobile.Core.Services.Interface;

    /// <summary>
    /// Message which is sent when the app is in paused state.
    /// </summary>
    public sealed class AppPausingMessage : IMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AppPausingMessage"/> class.
        /// </summary>
        public AppPausingMessage()
        {
        }
    }
}
