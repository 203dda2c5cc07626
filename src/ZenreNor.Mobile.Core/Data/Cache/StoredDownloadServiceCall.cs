using System;
using SQLite;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Represents a download service call stored in the cache
    /// </summary>
    public class StoredDownloadServiceCall
    {
        /// <summary>
        /// The local identifier of the call.
        /// </summary>
        [PrimaryKey, AutoIncrement, Indexed]
        public int? Id { get; set; }

        /// <summary>
        /// The type of the call - this always pointing to an <see cref="IDownloadServiceCallDefinition"/> type
        /// </summary>
        [Indexed, NotNull]
        public string CallDefinitionType { get; set; }

        /// <summary>
        /// The hashed inputs that can be used to uniquely identify the call of the call
        /// </summary>
        [Column("Inputs")]
        public string HashedInputs { get; set; }

        /// <summary>
        /// The serialized output of the call
        /// </summary>
        [Column("Output")]
        public string EncryptedOutput { get; set; }

        /// <summary>
        /// The type of the returned data
        /// </summary>
        public string OutputType { get; set; }

        /// <summary>
        /// The timestamp of the call
        /// </summary>
        public DateTime Timestamp { get; set; }
    }
}
