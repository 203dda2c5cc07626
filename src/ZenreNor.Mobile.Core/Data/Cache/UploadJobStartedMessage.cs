namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Represents the fact that an upload job has started.
    /// </summary>
    public sealed class UploadJobStartedMessage : IMessage
    {
        /// <summary>
        /// The flag has no default here, so every start must state whether it is a background
        /// upload.
        /// </summary>
        internal UploadJobStartedMessage(UploadJob job, bool isBackgroundUpload)
        {
            Job = job;
            IsBackgroundUpload = isBackgroundUpload;
        }

        /// <summary>
        /// Job that has started.
        /// </summary>
        public UploadJob Job { get; private set; }

        /// <summary>
        /// Indicates whether the job is uploaded by the background task service. Parameter only works for bpm upload jobs.
        /// </summary>
        public bool IsBackgroundUpload { get; }
    }

}
