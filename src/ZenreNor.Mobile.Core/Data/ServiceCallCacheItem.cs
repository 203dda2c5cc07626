/*
 * SQLite row for a cached service call result, keyed by its Uri. The hashed environment, patient,
 * parameters and user columns are indexed for lookup, and CreatedAt and ValidUntil bound the row's
 * lifetime.
 */
using System;
using ZenreNor.Mobile.Core.Data.Cache.Has;
using SQLite;

namespace ZenreNor.Mobile.Core.Data
{
    [Table("ServiceCallCache")]
    internal sealed class ServiceCallCacheItem
    {
        [NotNull]
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Several properties map to differently named columns, so raw SQL must use the column
        /// names, such as Result or Patient.
        /// </summary>
        [Column("Result")]
        public string EncryptedResult { get; set; }

        [Column("Environment")]
        [Indexed]
        public string HashedEnvironment { get; set; }

        [Column("Patient")]
        [Indexed]
        public string HashedPatient { get; set; }
        
        [Column("Parameters")]
        [Indexed]
        public string HashedParameters { get; set; }

        [Column("User")]
        [Indexed]
        public string HashedUser { get; set; }

        public string ResultType { get; set; }

        [PrimaryKey]
        [NotNull]
        [Indexed(Unique = true)]
        public string Uri { get; set; }

        [NotNull]
        public DateTime ValidUntil { get; set; }
    }
}
