namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Contains information about a mutation to the cached data.
    /// </summary>
    public sealed class OfflineItemAddedMessage : IMessage
    {
        /// <summary>
        /// The internal constructor means only this assembly can raise the message; it carries no
        /// data.
        /// </summary>
        internal OfflineItemAddedMessage()
        {
        }
    }
}
