namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Represents the fact that an upload job has finished.
    /// </summary>
    public sealed class UploadJobFinishedMessage : IMessage
    {
        /// <summary>
        /// Defaults to a foreground upload when not stated.
        /// </summary>
        internal UploadJobFinishedMessage(UploadJob job, bool succeeded, bool isBackgroundUpload = false)
        {
            Job = job;
            Succeeded = succeeded;
            IsBackgroundUpload = isBackgroundUpload;
        }

        /// <summary>
        /// Job that has finished.
        /// </summary>
        public UploadJob Job { get; private set; }

        /// <summary>
        /// Indicates whether the job was successful completed.
        /// </summary>
        public bool Succeeded { get; }

        /// <summary>
        /// Indicates whether the job is uploaded by the background task service. Parameter only works for bpm upload jobs.
        /// </summary>
        public bool IsBackgroundUpload { get; }
    }

}
