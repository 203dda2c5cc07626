namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Represents the fact that an upload job item has been processed.
    /// </summary>
    public sealed class UploadJobUpdatedMessage : IMessage
    {
        /// <summary>
        /// Sent after each processed item, carrying the whole job rather than the item.
        /// </summary>
        internal UploadJobUpdatedMessage(UploadJob job)
        {
            Job = job;
        }

        /// <summary>
        /// Job that has progressed.
        /// </summary>
        public UploadJob Job { get; private set; }
    }
}
