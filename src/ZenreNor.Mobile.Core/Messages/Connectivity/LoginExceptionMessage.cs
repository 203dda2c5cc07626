namespace ZenreNor.Mobile.Core.Messages.Connectivity
{
    /// <summary>
    /// Message that is sent when signing on failed, with the text (and title) to show the user.
    /// </summary>
    public sealed class LoginExceptionMessage : IMessage
    {
        /// <summary>
        /// Creates the message with the text to show and an optional title.
        /// </summary>
        internal LoginExceptionMessage(string message, string title = null)
        {
            Message = message;
            Title = title;
        }

        /// <summary>
        /// Gets the text to show the user.
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// Gets the title to show the user, or null or empty when there is none.
        /// </summary>
        public string Title { get; }
    }
}
