namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Message that is send when the <see cref="DownloadJob"/> is started.
    /// </summary>
    public sealed class DownloadJobStartedMessage : IMessage
    {
        internal DownloadJobStartedMessage(DownloadJob job)
        {
            // Sent before pending uploads are checked.
            Job = job;
        }

        /// <summary>
        /// Gets the <see cref="DownloadJob"/> that is started.
        /// </summary>
        public DownloadJob Job { get; private set; }
    }
}
