namespace ZenreNor.Mobile.Core.Data
{
    using ZenreNor.Mobile.Core.Services.Interface;
    using System;
    using System.Linq;

    /// <summary>
    /// Interface for a secure storage entry to be saved and retrieved from the <see cref="ISecureStorageService"/>.
    /// </summary>
    public interface ISecureStorageEntry : IEquatable<ISecureStorageEntry>
    {
        /// <summary>
        /// Gets the key which is used to store the secure data.
        /// </summary>
        string SecureStorageKey { get; }

        /// <summary>
        /// Gets the credentials relevant for this secure storage entry.
        /// </summary>
        StorageScope StorageScope { get; }

        /// <summary>
        /// Gets the current version of the exchange (class) which was used to serialize the data.
        /// DataStructureVersion can be incremented when the DataContract is mutated to avoid deserialization errors while restoring persisted old data.
        /// The current value can be returned by the method with the same name <see cref="GetCurrentDataStructurerVersion"/> while the value of this property is stored.
        /// </summary>
        int DataStructureVersion { get; }

        /// <summary>
        /// Gets the unique identifier which is used to distinguish multiple entries with the same <see cref="SecureStorageKey"/>.
        /// It can be used if the <see cref="SecureStorageKey"/> is the same but the domain of the entry is different, for instance since patients with the same Id could exist in multiple HiX environments with different meanings.
        /// </summary>
        string Identifier { get; }

        /// <summary>
        /// Gets or sets the serialized data of this entry.
        /// </summary>
        string SerializedData { get; set; }

        /// <summary>
        /// Gets the current version of the exchange (class) which is used to serialize the data.
        /// DataStructureVersion can be incremented when the DataContract is mutated to avoid deserialization errors while restoring persisted old data.
        /// It is the counterpart of the property <see cref="DataStructureVersion"/> which will store the current version to retrieve later.
        /// </summary>
        /// <returns></returns>
        int GetCurrentDataStructurerVersion();

        /// <summary>
        /// Gets a value indicating whether or not the data is sensitive. If sensitve data, it will not be stored in the iCloud or Google Cloud.
        /// </summary>
        bool IsNonSensitiveData { get; }

        /// <summary>
        /// Indicates if value should not be deleted when logging off.
        /// </summary>
        bool ShouldNotBeDeleted { get; }
    }
}
