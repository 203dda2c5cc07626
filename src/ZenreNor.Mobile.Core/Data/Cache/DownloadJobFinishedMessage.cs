namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Message that is send when the <see cref="DownloadJob"/> is completed.
    /// </summary>
    public sealed class DownloadJobFinishedMessage : IMessage
    {
        internal DownloadJobFinishedMessage(DownloadJob job)
        {
            // Sent on every end of a download, whether it succeeded, failed or was declined.
            Job = job;
        }

        /// <summary>
        /// Gets the <see cref="DownloadJob"/> that is completed.
        /// </summary>
        public DownloadJob Job { get; private set; }
    }
}
