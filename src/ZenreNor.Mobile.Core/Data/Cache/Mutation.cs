namespace ZenreNor.Mobile.Core.Data.Cache
{
    using System;
    using PlatformServices.Shared.Protocol;
    using SQLite;

    /// <summary>Represents a change to an object.</summary>
    [Table("Mutations")]
    public sealed class Mutation
    {
        /// <summary>Auto incrementing identifier of this mutation.</summary>
        [PrimaryKey, AutoIncrement, Indexed]
        public int? Id { get; set; }

        /// <summary>The type of the mutation.</summary>
        public MutationType Type { get; set; }

        /// <summary>A value uniquely identifying the type of the mutated object. Corresponds to <see cref="IFieldInfo.ClassId" />.</summary>
        [Indexed, NotNull]
        public string SubjectClassId { get; set; }

        /// <summary>
        /// A comma-separated list of values uniquely identifying the mutated object within its <see cref="SubjectClassId" />. Corresponds to <see cref="IFieldInfo.Ids" />.
        /// Guaranteed not to contain nulls.
        /// </summary>
        [NotNull]
        public string SubjectId { get; set; }

        /// <summary>
        /// The values uniquely identifying the mutated object within its <see cref="SubjectClassId" />. Corresponds to <see cref="IFieldInfo.Ids" />.
        /// </summary>
        [Ignore]
        public string[] SubjectIds
        {
            // Splitting on commas means an ID that contains a comma comes back as two IDs; null
            // gives an empty array.
            get { return SubjectId?.Split(',') ?? new string[0]; }
            // Assigning null sets SubjectId to null, which the NotNull column rejects when the row
            // is saved.
            set { SubjectId = value != null ? string.Join(",", value) : null; }
        }

        /// <summary>
        /// The identification path of the mutated field or relation.
        /// </summary>
        public string FieldPath { get; set; }

        /// <summary>The type of the new value the mutated field or relation has.</summary>
        public ExchangeFieldValueType FieldType { get; set; }

        /// <summary>The .NET type of the new field value. This is used to deserialize the encrypted field value.</summary>
        public string FieldValueType { get; set; }

        /// <summary>The new encrypted value the mutated field or relation had.</summary>
        [Column("FieldValue")]
        public string EncryptedFieldValue { get; set; }

        /// <summary>
        /// The decrypted new value the mutated field or relation had.
        /// </summary>
        [Ignore]
        public object DecryptedFieldValue { get; set; }

        /// <summary>The moment this mutation occurred.</summary>
        public DateTime Timestamp { get; set; }

        /// <summary>The identifier of the upload consisting of mutations which this mutation is part of.</summary>
        public int? UploadId { get; set; }
    }
}
