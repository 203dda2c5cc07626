using System;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Message that is send during the <see cref="DownloadJob"/> when an exception occurs.
    /// </summary>
    public sealed class DownloadJobFailedMessage : IMessage
    {
        internal DownloadJobFailedMessage(DownloadJob job, Exception ex)
        {
            // The exception is stored as given, including cancellation.
            Job = job;
            Exception = ex;
        }

        /// <summary>
        /// Gets the <see cref="DownloadJob"/> that is failed.
        /// </summary>
        public DownloadJob Job { get; }

        /// <summary>
        /// Gets the <see cref="Exception"/> that caused the download job to fail.
        /// </summary>
        public Exception Exception { get; }
    }
}
