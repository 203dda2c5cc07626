namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Message that is sent when the download job has been updated.
    /// </summary>
    public sealed class DownloadJobUpdatedMessage : IMessage
    {
        internal DownloadJobUpdatedMessage(DownloadJob job)
        {
            // Sent for every progress report, including ones without a context.
            Job = job;
        }

        /// <summary>
        /// Gets the <see cref="DownloadJob"/> that was updated.
        /// </summary>
        public DownloadJob Job { get; private set; }
    }
}
