using System;
using SQLite;

namespace ZenreNor.Mobile.Core.Data.Cache.Has
{
    /// <summary>
    /// Data model for the versioning cache
    /// </summary>
    internal sealed class VersioningCacheItem
    {
        /// <summary>
        /// Id of the cache item (used as a primary key by SQLite)
        /// </summary>
        [PrimaryKey, AutoIncrement, Indexed]
        public int Id { get; set; }

        /// <summary>
        /// Timestamp of caching
        /// </summary>
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// The category in which the execution fits.
        /// </summary>
        [Indexed]
        public string Category { get; set; }

        /// <summary>
        /// The name of the file, without the file extension
        /// </summary>
        [Indexed]
        public string Name { get; set; }

        /// <summary>
        /// Whether the file actually exists
        /// </summary>
        public bool Exists { get; set; }
    }
}
