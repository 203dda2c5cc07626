namespace ZenreNor.Mobile.Core.Data.Cache
{
    using System;
    using SQLite;

    /// <summary>
    /// Represents a row in the Sessions table.
    /// </summary>
    [Table("Sessions")]
    public sealed class Session
    {
        /// <summary>
        /// Auto incrementing identifier of this session.
        /// </summary>
        [PrimaryKey, AutoIncrement, Indexed]
        public int? Id { get; set; }

        /// <summary>The UTC timestamp at which the cache was filled.</summary>
        [NotNull]
        public DateTime DownloadTimestamp { get; set; }

        /// <summary>Currently logged in user. Null if a sign-in error occurred.</summary>
        [Column("User"), Indexed, NotNull]
        public string EncryptedUserId { get; set; }

        /// <summary>Hash of applied application hosts to verify user when logging in.</summary>
        [Column("Environment"), Indexed, NotNull]
        public string EnvironmentHash { get; set; }

        /// <summary>The identifier of the application.</summary>
        [NotNull]
        public string AppId { get; set; }

        /// <summary>The current version of the application.</summary>
        [NotNull]
        public string AppVersion { get; set; }

        /// <summary>Current state of the cached data.</summary>
        [NotNull]
        public SessionState State { get; set; }

        /// <summary>Identifier used for tracking this session and its accompanying data.</summary>
        public Guid TrackingId { get; set; }
    }
}
