namespace ZenreNor.Mobile.Core.Data.Cache
{
    using System;
    using System.Text;
    using Services.Interface;

    /// <summary>Represents an item in a job queue.</summary>
    public abstract class JobItem : Notifier
    {
        /// <summary>
        /// The service is resolved on each access, not cached, and GetService is used where Job
        /// uses GetOptionalService.
        /// </summary>
        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>User-friendly name displayed to end-users specifying to this item.</summary>
        public abstract string Name { get; }

        /// <summary>User-friendly description displayed to end-users specifying to this item.</summary>
        public abstract string Description { get; }

        /// <summary>Uniquely identifies the job for tracking purposes.</summary>
        public abstract string TrackingId { get; }

        /// <summary>Identifies the ID of the session this item was created in.</summary>
        public abstract Guid SessionId { get; }

        /// <summary>The ID of the user this item was created by.</summary>
        public abstract string ServerUserUri { get; }

        /// <summary>The date and time this item was created, in UTC.</summary>
        public abstract DateTime CreatedAt { get; }

        /// <summary>
        /// Provides access to arbitrary data contained by the item.
        /// </summary>
        public object Data { get; internal set; }

        private Exception _error;

        /// <summary>
        /// Contains the exception which caused the job to fail. This value is null if the job is still in progress, is successful or has not started yet.
        /// </summary>
        public Exception Error
        {
            get { return _error; }
            private set
            {
                _error = value;
                RaisePropertyChanged(nameof(Error));
            }
        }

        /// <summary>
        /// Represents whether this job is currently in progress.
        /// </summary>
        public bool InProgress => StartedAt.HasValue && !FinishedAt.HasValue;

        private DateTime? _startedAt;

        /// <summary>
        /// Contains the date and time this item started processing, or null if the item has not started processing yet.
        /// </summary>
        public DateTime? StartedAt
        {
            get { return _startedAt; }
            private set
            {
                _startedAt = value;
                RaisePropertyChanged(nameof(StartedAt));
                // InProgress is derived from both timestamps, so every change to either one also
                // raises InProgress.
                RaisePropertyChanged(nameof(InProgress));
            }
        }

        private DateTime? _finishedAt;

        /// <summary>
        /// Contains the date and time this item finished processing, or null if the item has not finished processing yet.
        /// </summary>
        public DateTime? FinishedAt
        {
            get { return _finishedAt; }
            private set
            {
                _finishedAt = value;
                RaisePropertyChanged(nameof(FinishedAt));
                RaisePropertyChanged(nameof(InProgress));
            }
        }

        internal virtual void Start()
        {
            StartedAt = DateTime.UtcNow;
            // Clearing FinishedAt and Error lets a failed item be started again and report as in
            // progress.
            FinishedAt = null;
            Error = null;

            LogService.LogVerbose(string.Format(ResourceService.GetResource("CoreApplication", "JobItemStarted"),
                SessionId, GetType().Name, TrackingId, Name, Description, StartedAt.Value.ToLocalTime()));
        }

        internal virtual void Fail(Exception exception)
        {
            Error = exception;
            FinishedAt = DateTime.UtcNow;

            var formattedExceptionMessage = new StringBuilder();
            // The exception may be null; the null-conditional access writes empty type, message
            // and stack values instead of throwing.
            formattedExceptionMessage.Append($"\n Exception type: {exception?.GetType()}," + 
                                             "\n Exception message: " + exception?.Message + 
                                             "\n Exception callStack: " + exception?.StackTrace);
            
            // StartedAt.Value throws if Fail is called on an item that was never started.
            LogService.LogVerbose(string.Format(
                ResourceService.GetResource("CoreApplication", "JobItemFailed"),
                SessionId, GetType().Name, TrackingId, Name, Description,
                StartedAt.Value.ToLocalTime(), formattedExceptionMessage));
        }

        internal virtual void Succeed()
        {
            Error = null;
            FinishedAt = DateTime.UtcNow;

            // Succeed needs Start to have run first, because StartedAt.Value throws while it is
            // null.
            LogService.LogVerbose(string.Format(
                ResourceService.GetResource("CoreApplication", "JobItemSuccess"), 
                SessionId, GetType().Name, TrackingId, Name, Description, 
                StartedAt.Value.ToLocalTime()));
        }
    }
}
