using System;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Variables used to store data on specific scope level.
    /// </summary>
    public static class StorageVariables
    {
        /// <summary>
        /// Variables used to store secured data.
        /// </summary>
        public static class SecureStorageKeys
        {
            /// <summary>
            /// Storage key for the ZenreNor secure storage index.
            /// </summary>
            [Obsolete("3.6 storage key. Used in 3.7 migration. Can be removed in 3.9")]
            public const string ZenreNorSecureStorageIndex = "ZenreNorSecureStorageIndex";

            /// <summary>
            /// Storage key for the encryption key of the HiX user credentials.
            /// </summary>
            [Obsolete("3.6 storage key. Used in 3.7 migration. Can be removed in 3.9")]
            public const string HiXCredentialsEncryptionKey = "HiXCredentialsEncryptionKey";

            /// <summary>
            /// Storage key for the active session
            /// </summary>
            [Obsolete("3.6 storage key. Used in 3.7 migration. Can be removed in 3.9")]
            public const string ActiveSession = "ActiveSession";

            /// <summary>
            /// Storage key for the session
            /// </summary>
            [Obsolete("3.6 storage key. Used in 3.7 migration. Can be removed in 3.9")]
            public const string Session = "SessionSecureStorageKey";

            /// <summary>
            /// Storage key for the offline mutation encryption.
            /// </summary>
            [Obsolete("3.6 storage key. Used in 3.7 migration. Can be removed in 3.9")]
            public const string OfflineMutationService = "D62CD7C118C14E69922B18F6302DBC9D";

            /// <summary>
            /// Storage key for the biometrix active value.
            /// </summary>
            [Obsolete("3.6 storage key. Used in 3.7 migration. Can be removed in 3.9")]
            public const string BiometricsActive = "BiometricsActive";

            /// <summary>
            /// Storage key for the encryption key for the cache.
            /// </summary>
            [Obsolete("3.6 storage key. Used in 3.7 migration. Can be removed in 3.9")]
            public const string CacheEncryptionKeyName = "CACHE_ENCRYPTIONKEY";

            /// <summary>
            /// Storage key for the biometrical pincode.
            /// </summary>
            [Obsolete("3.6 storage key. Used in 3.7 migration. Can be removed in 3.9")]
            public const string PinStorageName = "Pin";

            /// <summary>
            /// Storage key for the left tries for the biometrical pincode.
            /// </summary>
            [Obsolete("3.6 storage key. Used in 3.7 migration. Can be removed in 3.9")]
            public const string PinTriesLeftStorageName = "PinTriesLeft";

            /// <summary>
            /// Storage key for the encryption key for enrollment.
            /// </summary>
            [Obsolete("3.6 storage key. Used in 3.7 migration. Can be removed in 3.9")]
            public const string EnrollmentEncryptionKey = "EnrollmentEncryptionKey";

            /// <inheritdoc cref="VersionedStorageVariables.SecureStorageKeys.ZenreNorSecureStorageIndex" />
            public const string ZenreNorSecureStorageIndexStorageKey = "ZenreNorSecureStorageIndexStorageKey";

            /// <inheritdoc cref="VersionedStorageVariables.SecureStorageKeys.HiXCredentialsEncryptionKey" />
            public const string HiXCredentialsEncryptionKeyStorageKey = "HiXCredentialsEncryptionKeyStorageKey";

            /// <inheritdoc cref="VersionedStorageVariables.SecureStorageKeys.ActiveSession" />
            public const string ActiveSessionStorageKey = "ActiveSessionStorageKey";

            /// <inheritdoc cref="VersionedStorageVariables.SecureStorageKeys.Session" />
            public const string SessionStorageKey = "SessionStorageKey";

            /// <inheritdoc cref="VersionedStorageVariables.SecureStorageKeys.OfflineMutationService" />
            public const string OfflineMutationServiceEncryptionKeyStorageKey = "OfflineMutationServiceEncryptionKeyStorageKey";

            /// <inheritdoc cref="VersionedStorageVariables.SecureStorageKeys.BiometricsActive" />
            public const string BiometricsActiveStorageKey = "BiometricsActiveStorageKey";

            /// <inheritdoc cref="VersionedStorageVariables.SecureStorageKeys.CacheEncryptionKeyName" />
            public const string CacheEncryptionKeyStorageKey = "CacheEncryptionKeyStorageKey";

            /// <inheritdoc cref="VersionedStorageVariables.SecureStorageKeys.PinStorageName" />
            public const string PinStorageKey = "PinStorageKey";

            /// <inheritdoc cref="VersionedStorageVariables.SecureStorageKeys.PinTriesLeftStorageName" />
            public const string PinTriesLeftStorageKey = "PinTriesLeftStorageKey";

            /// <inheritdoc cref="VersionedStorageVariables.SecureStorageKeys.EnrollmentEncryptionKey" />
            public const string EnrollmentEncryptionKeyStorageKey = "EnrollmentEncryptionKeyStorageKey";

            /// <summary>
            /// Storage key for the last used CarePortal.
            /// </summary>
            public const string LastUsedCarePortalKey = "LastUsedCarePortalKey";

            /// <summary>
            /// Storage key for the migration status.
            /// </summary>
            public const string MigrationStatusStorageKey = "MigrationStatusStorageKey";

            /// <summary>
            /// Storage key for the legacy data dictionary.
            /// </summary>
            public const string LegacyDataDictionaryStorageKey = "LegacyDataDictionaryStorageKey";

            /// <summary>
            /// Storage key for the activation code.
            /// </summary>
            public const string ActivationCodeStorageKey = "ActivationCodeStorageKey";
        }

        /// <summary>
        /// Contains the categories to which versioning is cached
        /// </summary>
        public static class VersioningCacheCategories
        {
            /// <summary>
            /// Category concerning the Service existence
            /// </summary>
            public const string ServiceExists = "ServiceExists";

            /// <summary>
            /// Category concerning the Service Operations existence
            /// </summary>
            public const string ServiceOperationsExists = "ServiceOperationsExists";

            /// <summary>
            /// Category concerning the Data Templates existence
            /// </summary>
            public const string DataTemplatesExists = "DataTemplatesExists";

            /// <summary>
            /// Category concerning the existence of both the Service Operations and Data Templates within the service
            /// </summary>
            public const string ServiceOperationsAndDataTemplatesExists = "ServiceOperationsAndDataTemplatesExists";
        }
    }
}
