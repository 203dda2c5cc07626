using System;
using ZenreNor.Mobile.Core.Extensions;
using SQLite;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Represents an upload service call stored in the cache
    /// </summary>
    public class StoredUploadServiceCall
    {
        /// <summary>
        /// The local identifier of the call.
        /// </summary>
        [PrimaryKey, AutoIncrement, Indexed]
        public int? Id { get; set; }

        /// <summary>
        /// The type of the call - this always pointing to an <see cref="IUploadServiceCallDefinition"/> type
        /// </summary>
        [Indexed, NotNull]
        public string CallDefinitionType { get; set; }

        /// <summary>
        /// The serialized inputs of the call
        /// </summary>
        [Column("Inputs")]
        public string EncryptedInputs { get; set; }

        /// <summary>
        /// The timestamp of the call
        /// </summary>
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// The unique tracking identifier of the call
        /// </summary>
        public Guid TrackingId { get; set; }

        /// <summary>
        /// The unique identifier of the session the call was written to
        /// </summary>
        public Guid CurrentSessionId { get; set; }

        /// <summary>
        /// The server user uri
        /// </summary>
        public string ServerUserUri { get; set; }
    }
}
