namespace ZenreNor.Mobile.Core.Data.Cache
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Services.Interface;

    /// <summary>Represents a job containing any number of items.</summary>
    public abstract class Job<TItem> : Notifier where TItem : JobItem
    {
        /// <summary>
        /// Initializes an instance of <see cref="Job{T}"/>.
        /// </summary>
        protected internal Job()
        {
        }

        /// <summary>The date and time this job was created.</summary>
        public DateTime CreatedAt { get; private set; } = DateTime.Now;

        private IEnumerable<TItem> _items;

        /// <summary>Provides access to all items belonging to this job.</summary>
        public virtual IEnumerable<TItem> Items
        {
            get { return _items; }
            protected set
            {
                _items = value;
                RaisePropertyChanged(nameof(Items));
                // HasItems is derived from Items, so it must be raised together with Items for
                // bound views to update.
                RaisePropertyChanged(nameof(HasItems));
            }
        }

        /// <summary>Gets whether any items are contained within this job.</summary>
        public bool HasItems => Items?.Any() == true;

        private DateTime? _startedAt;

        /// <summary>
        /// Represents the date and time the job started processing, or null if the job is still preparing or its date isn't known.
        /// </summary>
        public DateTime? StartedAt
        {
            get { return _startedAt; }
            private set
            {
                _startedAt = value;
                RaisePropertyChanged(nameof(StartedAt));
            }
        }

        private DateTime? _finishedAt;

        /// <summary>
        /// Represents the date and time the job finished processing, or null if the job is still in progress, is pending in the queue, or its date isn't known.
        /// </summary>
        public DateTime? FinishedAt
        {
            get { return _finishedAt; }
            private set
            {
                _finishedAt = value;
                RaisePropertyChanged(nameof(FinishedAt));
            }
        }

        private bool _inProgess;

        /// <summary>
        /// Represents whether the job is currently in the progress of being executed.
        /// </summary>
        public bool InProgress
        {
            get { return _inProgess; }
            private set
            {
                // Starting a job that is already running throws, so a running job cannot be
                // started twice; setting false is always allowed.
                if (value && _inProgess)
                    throw new InvalidOperationException("Job already in progress");

                _inProgess = value;
                RaisePropertyChanged(nameof(InProgress));
            }
        }

        /// <summary>Used internally to indicate to the job that processing has started.</summary>
        protected void OnJobStarted()
        {
            // FinishedAt is cleared before the restart so a rerun job never shows a finish time
            // older than its new start time.
            FinishedAt = null;
            StartedAt = DateTime.UtcNow;
            // InProgress is set last, so if it throws, StartedAt has already been overwritten with
            // the new time.
            InProgress = true;
        }

        /// <summary>Used internally to indicate to the job that processing has finished.</summary>
        protected void OnJobFinished()
        {
            // FinishedAt is set before InProgress drops, so listeners that see InProgress become
            // false can already read the finish time.
            FinishedAt = DateTime.UtcNow;
            InProgress = false;
        }

        /// <summary>
        /// Unlike OnJobFinished, this is allowed even when the job was never started.
        /// </summary>
        internal virtual void Fail(Exception exception = null)
        {
            InProgress = false;
            FinishedAt = DateTime.UtcNow;

            // A null exception only ends the job; nothing is logged.
            if (exception != null)
                ServiceLocator.Default.GetOptionalService<ILogService>()?.LogException(exception);
        }
    }
}
