using System;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Represents an item in the <see cref="DownloadJob"/> that is being downloaded.
    /// </summary>
    public sealed class DownloadJobItem : JobItem
    {
        private readonly DateTime _createdAt = DateTime.UtcNow;

        /// <summary>
        /// A state is required because Name and Description read from it.
        /// </summary>
        internal DownloadJobItem(DataSynchronizationState state)
        {
            State = state ?? throw new ArgumentNullException(nameof(state));
        }

        internal DataSynchronizationState State { get; private set; }

        /// <summary>
        /// Gets the name of the <see cref="DownloadJobItem"/>
        /// </summary>
        public override string Name { get { return State.Context?.GetType().Name; } }

        /// <summary>
        /// Gets the description of the <see cref="DownloadJobItem"/>.
        /// </summary>
        public override string Description { get { return State.ToString(); } }

        /// <summary>
        /// Gets a <see cref="DateTime"/> representing the time the <see cref="DownloadJobItem"/> was created.
        /// </summary>
        public override DateTime CreatedAt { get { return this._createdAt; } }
        /// <summary>
        /// Download items are not tied to a tracking id, session or server user.
        /// </summary>
        public override string TrackingId => string.Empty;
        public override Guid SessionId => Guid.Empty;
        public override string ServerUserUri => string.Empty;
    }
}
