using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Exceptions;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Migration.Migrators;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Essentials;

namespace ZenreNor.Mobile.Core.XF.Application.Services
{
    /// <summary>
    /// ZenreNor's interface to the devices Non-volatile memory where confidential data is stored encrypted.
    /// </summary>
    internal class SecureStorageService : ISecureStorageService, IInternalSecureStorageService, IUserDependentDataStructureVersionMigrator, IUserIndependentDataStructureVersionMigrator, ISecureStorageEntrySetMigrator
    {
        /// <summary>
        /// Guards every read, write and remove against the platform secure store, so only one store
        /// call runs at a time.
        /// </summary>
        private readonly SemaphoreSlim _secureStorageSemaphoreSlim = new SemaphoreSlim(1);
        /// <summary>
        /// Guards the index read-modify-write; it is taken before the store lock when both are
        /// held, and store calls inside it take the store lock per call.
        /// </summary>
        private readonly SemaphoreSlim _secureStorageIndicesLock = new SemaphoreSlim(1);

        /// <summary>
        /// Resolved on each access rather than cached, so it reflects whatever the service locator
        /// holds at call time.
        /// </summary>
        private IDataVersioningService DataVersioningService => ServiceLocator.Default.GetService<IDataVersioningService>();

        /// <summary>
        /// The store lock is released before the index is updated, because saving the index comes
        /// back through this method and would otherwise wait on a lock it already holds.
        /// </summary>
        private async Task SaveItemAsync<T>(SecureStorageEntry<T> secureStorageEntry)
        {
            await _secureStorageSemaphoreSlim.WaitAsync().ConfigureAwait(false);
            try
            {
                // The whole entry, including its version and scope, is stored as JSON, not just
                // the value.
                await SecureStorage.SetAsync(AdjustSecureStorageKey(secureStorageEntry.StorageScope, secureStorageEntry.SecureStorageKey), MobileJsonSerializer.Serialize(secureStorageEntry)).ConfigureAwait(false);
            }
            finally
            {
                _secureStorageSemaphoreSlim.Release();
            }
            // Saving the index entry itself also lands here, while the index lock is held by the
            // update that saves it: the index is not listed in itself.
            if (secureStorageEntry.SecureStorageKey != "ZenreNorSecureStorageIndexStorageKey")
                await AddToSecureStorageIndexListAsync(secureStorageEntry);
        }

        /// <summary>
        /// Save an item to Secure Storage.
        /// </summary>
        /// <typeparam name="T">The type of <paramref name="value"/>.</typeparam>
        /// <param name="key">The key used to reference the <paramref name="value"/> saved in Secure Storage.</param>
        /// <param name="value">The object to be saved in Secure Storage.</param>
        /// <param name="storageScope">The scope used to store the <paramref name="value"/> in Secure Storage.</param>
        /// <param name="identifier">An optional identifier to be used for filtering the Secure Storage index. If the identifier is <see langword="null"/> or white space the name of <typeparamref name="T"/> is used.</param>
        /// <returns>The Task of this async function.</returns>
        public Task SaveItemAsync<T>(string key, T value, StorageScope storageScope, string identifier = "")
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException(nameof(key));

            if (storageScope is null)
                throw new ArgumentNullException(nameof(storageScope));

            // An empty identifier falls back to the type name, e.g. saving a Pincode with no
            // identifier indexes it as "Pincode".
            if (string.IsNullOrEmpty(identifier))
                identifier = typeof(T).Name;

            // Only types carrying a data structure version may be stored, so later migrations can
            // tell which format an entry has.
            if (!DataVersioningService.HasDataStructureVersion<T>())
                throw new NoDataStructureVersionException($"{typeof(T)} does not have DataStructureVersionAttribute");

            var dataStructureVersion = DataVersioningService.GetDataStructureVersion<T>().Value;

            var serializedValue = value.Serialize();
            var secureStorageEntry = new SecureStorageEntry<T>(key, serializedValue, storageScope, dataStructureVersion, identifier);
            return this.SaveItemAsync(secureStorageEntry);
        }

        private async Task<string> GetItemAsync(string key, StorageScope storageScope)
        {
            await _secureStorageSemaphoreSlim.WaitAsync().ConfigureAwait(false);
            try
            {
                return await SecureStorage.GetAsync(AdjustSecureStorageKey(storageScope, key)).ConfigureAwait(false);
            }
            finally
            {
                _secureStorageSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Gets the value of the given key in the secure storage.
        /// </summary>
        /// <typeparam name="T">The type of item.</typeparam>
        /// <param name="key">The key.</param>
        /// <param name="storageScope">The scope used to store the item in Secure Storage.</param>
        /// <returns>The Task of this async function, resulting in the value. If no item was found null is returned.</returns>
        public async Task<T> GetItemAsync<T>(string key, StorageScope storageScope)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException(nameof(key));

            if (storageScope is null)
                throw new ArgumentNullException(nameof(storageScope));

            var data = await GetItemAsync(key, storageScope).ConfigureAwait(false);
            if (data == null)
            {
                // A missing key yields default(T), which is null for reference types and zero or
                // false for value types.
                return default;
            }

            // Stored data is double-wrapped: the outer JSON is the entry and its SerializedData
            // holds the value's own JSON.
            var secureStorageEntry = data.Deserialize<SecureStorageEntry<T>>();

            return secureStorageEntry.SerializedData.Deserialize<T>();
        }

        /// <summary>
        /// Deletes the item with the given key if it exists.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="storageScope">The scope used to store the item in Secure Storage.</param>
        /// <returns>The Task of this async function.</returns>
        public async Task DeleteItemAsync(string key, StorageScope storageScope)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException(nameof(key));

            if (storageScope is null)
                throw new ArgumentNullException(nameof(storageScope));

            // The index and the migration status must survive single deletes; they are compared
            // before scoping, so any scope is refused.
            if (key == "ZenreNorSecureStorageIndexStorageKey" || key == "MigrationStatusStorageKey")
            {
                await ServiceLocator.Default.GetService<INavigationService>().DisplayAlertAsync("Ongeldige actie", key + " mag niet verwijderd worden");
                return;
            }
            await _secureStorageSemaphoreSlim.WaitAsync().ConfigureAwait(false);
            try
            {
                // Only a key that was actually removed is dropped from the index.
                if (SecureStorage.Remove(AdjustSecureStorageKey(storageScope, key)))
                {
                    // Not awaited, so the index update runs on after this method returns and its
                    // failures are not seen here.
                    RemoveFromSecureStorageIndexListAsync(key, storageScope);
                }
            }
            finally
            {
                _secureStorageSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Adjust the key for SecureStorage based on <paramref name="storageScope"/>. This is necessary for iOS.
        /// </summary>
        /// <param name="storageScope">The scope used to store the item in Secure Storage.</param>
        /// <param name="key">The key to be used.</param>
        private string AdjustSecureStorageKey(StorageScope storageScope, string key)
        {
            // Keys are lowercased after the scope prefix, so "Pin" and "pin" in one scope name the
            // same slot.
            return storageScope.GetStoragePrefix() + key.ToLower();
        }

        private async Task AddToSecureStorageIndexListAsync(ISecureStorageEntry secureStorageEntry)
        {
            // The index keeps only metadata; the stored value is cleared before the entry joins
            // the set.
            secureStorageEntry.SerializedData = string.Empty;

            await _secureStorageIndicesLock.WaitAsync().ConfigureAwait(false);
            try
            {
                var secureStorageIndex = await GetItemAsync<SecureStorageEntrySet>("ZenreNorSecureStorageIndexStorageKey", StorageScope.CreateForApp()).ConfigureAwait(false) ?? new SecureStorageEntrySet();
                // The set only reports a change when the entry is new, so re-saving a known key
                // skips rewriting the index.
                if (secureStorageIndex?.Value.Add(secureStorageEntry) ?? false)
                {
                    await SaveItemAsync("ZenreNorSecureStorageIndexStorageKey", secureStorageIndex, StorageScope.CreateForApp()).ConfigureAwait(false);
                }
            }
            finally
            {
                _secureStorageIndicesLock.Release();
            }
        }

        private async Task RemoveFromSecureStorageIndexListAsync(string key, StorageScope storageScope)
        {
            await _secureStorageIndicesLock.WaitAsync().ConfigureAwait(false);
            try
            {
                var storageEntry = await GetItemAsync<SecureStorageEntrySet>("ZenreNorSecureStorageIndexStorageKey", StorageScope.CreateForApp()).ConfigureAwait(false);
                if (storageEntry == null) return;
                // Matches on the key as given and the scope prefix; with no match, null is passed
                // to Remove and nothing is saved.
                var secureStorageEntry = storageEntry.Value.Where(e => e.SecureStorageKey.Equals(key) && e.StorageScope.GetStoragePrefix().Equals(storageScope.GetStoragePrefix())).FirstOrDefault();
                if (storageEntry.Value.Remove(secureStorageEntry))
                {
                    await SaveItemAsync("ZenreNorSecureStorageIndexStorageKey", storageEntry, StorageScope.CreateForApp()).ConfigureAwait(false);
                }
            }
            finally
            {
                _secureStorageIndicesLock.Release();
            }
        }

        /// <summary>
        /// Gets all the <see cref="ISecureStorageEntry"/> in the Secure Storage ZenreNor index.
        /// </summary>
        /// <returns>Returns a Task resulting in an <see cref="SecureStorageEntrySet"/>.</returns>
        public async Task<SecureStorageEntrySet> GetSecureStorageEntrySetAsync()
        {
            await _secureStorageIndicesLock.WaitAsync().ConfigureAwait(false);
            try
            {
                var storageEntry = await GetItemAsync<SecureStorageEntrySet>("ZenreNorSecureStorageIndexStorageKey", StorageScope.CreateForApp()).ConfigureAwait(false);
                // No index yet gives null, not an empty set.
                if (storageEntry == null) {
                    return null;
                }
                foreach (var item in storageEntry?.Value)
                {
                    // Each indexed entry is filled with its raw stored JSON, or null when the
                    // index names a key that is no longer stored.
                    item.SerializedData = await GetItemAsync(item.SecureStorageKey, item.StorageScope).ConfigureAwait(false);
                }
                return storageEntry;
            }
            finally
            {
                _secureStorageIndicesLock.Release();
            }
        }

        /// <summary>
        /// Checks if an entry with the given <paramref name="key"/> and <paramref name="storageScope"/> has an entry in the Secure Storage Index.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="storageScope">The scope used to store the item in Secure Storage.</param>
        /// <returns>The Task of this async function.</returns>
        public async Task<bool> SecureStorageIndexExistsAsync(string key, StorageScope storageScope)
        {
            await _secureStorageIndicesLock.WaitAsync().ConfigureAwait(false);
            try
            {
                var storageEntry = await GetItemAsync<SecureStorageEntrySet>("ZenreNorSecureStorageIndexStorageKey", StorageScope.CreateForApp()).ConfigureAwait(false);
                if (storageEntry == null) return false;
                var checkedEntry = storageEntry.Value.Where(e => e.SecureStorageKey.Equals(key) && e.StorageScope.GetStoragePrefix().Equals(storageScope.GetStoragePrefix())).FirstOrDefault();
                // True when the index lists the key, whether or not the value itself is still
                // stored.
                return checkedEntry == null ? false : true;
            }
            finally
            {
                _secureStorageIndicesLock.Release();
            }
        }

        /// <summary>
        /// Removes all items in the Secure Storage which have a <see cref="StorageScope"/> matching the given <paramref name="storageScope"/>.
        /// </summary>
        /// <param name="storageScope">The scope used to store items in Secure Storage.</param>
        /// <param name="ignoreUser">If <see langword="true"/> ignore the user part of <paramref name="storageScope"/> when determining for which entries to remove.</param>
        /// <returns>The Task of this async function.</returns>
        public async Task RemoveEntriesForStorageScopeAsync(StorageScope storageScope, bool ignoreUser = false)
        {
            if (storageScope is null)
                throw new ArgumentNullException(nameof(storageScope));

            // Reads the index without taking the index lock; each delete below then updates the
            // index on its own.
            var secureStorageIndices = await GetItemAsync<SecureStorageEntrySet>("ZenreNorSecureStorageIndexStorageKey", StorageScope.CreateForApp()).ConfigureAwait(false);
            if (secureStorageIndices == null) return;

            foreach (var index in secureStorageIndices.Value)
            {
                // Entries with no scope or scope type None are never removed here, whatever scope
                // is asked for.
                if (index.StorageScope != null && index.StorageScope.StorageScopeType != StorageScopeType.None && StorageScopesAreEqual(index.StorageScope, storageScope, ignoreUser))
                {
                    await DeleteItemAsync(index.SecureStorageKey, index.StorageScope);
                }
            }
        }

        private bool StorageScopesAreEqual(StorageScope first, StorageScope second, bool ignoreUser)
        {
            if (first == null || second == null)
            {
                // Two null scopes count as equal; one null scope never matches.
                return (first == second);
            }

            //first check all the potential unique identifiers, then the storage scope type and then potentially the username
            if (AreStringsEqual(first.EnvironmentId, second.EnvironmentId)
                && AreStringsEqual(first.EnvironmentName, second.EnvironmentName)
                && AreStringsEqual(first.StorageScopeType.ToString() , second.StorageScopeType.ToString()))
            {
                // With ignoreUser set, the username is skipped, so one call clears an
                // environment's entries for every user.
                return ignoreUser || AreStringsEqual(first.Username , second.Username);
            }

            return false;
        }

        private bool AreStringsEqual(string first, string second)
        {
            // A null first string throws here; comparison ignores case.
            return first.Equals(second, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Removes all items from Secure Storage, including entries in the index.
        /// </summary>
        public void ClearSecureStorage()
        {
            // Clears everything in the platform store, the index and migration status included,
            // and does not take either lock.
            SecureStorage.RemoveAll();
        }

        #region Migrations

        /// <summary>
        /// Retrieves an item saved in SecureStorage which isn't stored in a <see cref="SecureStorageEntry{T}"/>
        /// </summary>
        /// <typeparam name="T">The type of item to be retrieved.</typeparam>
        /// <param name="key">The key used to reference the value saved in SecureStorage.</param>
        /// <param name="storageScope">The scope used to store the value in SecureStorage.</param>
        /// <returns></returns>
        [Obsolete("Added in 3.7 as part of DataStructureVersion migration. Can be removed in 3.9")]
        public async Task<T> GetNonVersionedItemAsync<T>(string key, StorageScope storageScope)
        {
            // Any failure, including bad arguments or data that does not parse, is logged and
            // turns into default(T).
            var data = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(key))
                    throw new ArgumentNullException(nameof(key));

                if (storageScope is null)
                    throw new ArgumentNullException(nameof(storageScope));

                data = await GetItemAsync(key, storageScope).ConfigureAwait(false);
                if (data == null)
                    return default;

                return data.Deserialize<T>();
            }
            catch (Exception ex)
            {
                ServiceLocator.Default.GetService<ILogService>().LogException(ex, $"Failure to get nonversioned item with key: {key}");
            }

            return default;
        }

        /// <summary>
        /// Each old value is written under its new versioned key before the old key is deleted, so
        /// a failure between the two steps leaves the data readable.
        /// </summary>
        async Task IUserDependentDataStructureVersionMigrator.MigrateAsync()
        {
            var pin = await GetNonVersionedItemAsync<string>("Pin", StorageScope.CreateForUser()).ConfigureAwait(false);
            if (!string.IsNullOrEmpty(pin))
            {
                await SaveItemAsync("PinStorageKey", new Pincode(pin), StorageScope.CreateForUser()).ConfigureAwait(false);
                await DeleteItemAsync("Pin", StorageScope.CreateForUser()).ConfigureAwait(false);
            }

            var pinTriesLeft = await GetNonVersionedItemAsync<int?>("PinTriesLeft", StorageScope.CreateForUser()).ConfigureAwait(false);
            if (pinTriesLeft != null)
            {
                await SaveItemAsync("PinTriesLeftStorageKey", new TriesLeft(pinTriesLeft), StorageScope.CreateForUser());
                await DeleteItemAsync("PinTriesLeft", StorageScope.CreateForUser()).ConfigureAwait(false);
            }

            // Unlike the steps around it, this always runs: a missing old value reads as false and
            // is saved as an inactive biometric state.
            var biometricState = await GetNonVersionedItemAsync<bool>("BiometricsActive", StorageScope.CreateForUser());
            await SaveItemAsync("BiometricsActiveStorageKey", new BiometricsState(biometricState), StorageScope.CreateForUser()).ConfigureAwait(false);
            await DeleteItemAsync("BiometricsActive", StorageScope.CreateForUser()).ConfigureAwait(false);

            // The cache key sits in environment scope, not user scope, though it is moved during
            // the per-user migration.
            byte[] cacheEncryptionKey = await GetNonVersionedItemAsync<byte[]>("CACHE_ENCRYPTIONKEY", StorageScope.CreateForEnvironment()).ConfigureAwait(false);
            if (cacheEncryptionKey != null)
            {
                await SaveItemAsync("CacheEncryptionKeyStorageKey", new EncryptionKey(cacheEncryptionKey), StorageScope.CreateForEnvironment());
                await DeleteItemAsync("CACHE_ENCRYPTIONKEY", StorageScope.CreateForEnvironment()).ConfigureAwait(false);
            }

            byte[] credentialsKey = await GetNonVersionedItemAsync<byte[]>("HiXCredentialsEncryptionKey", StorageScope.CreateForUser()).ConfigureAwait(false);
            if (credentialsKey != null)
            {
                await SaveItemAsync("HiXCredentialsEncryptionKeyStorageKey", new EncryptionKey(credentialsKey), StorageScope.CreateForUser());
                await DeleteItemAsync("HiXCredentialsEncryptionKey", StorageScope.CreateForUser()).ConfigureAwait(false);
            }
        }

        async Task IUserIndependentDataStructureVersionMigrator.MigrateAsync()
        {
            var encryptionKey = await GetNonVersionedItemAsync<byte[]>("EnrollmentEncryptionKey", StorageScope.CreateForApp()).ConfigureAwait(false);
            if (encryptionKey != null)
            {
                await SaveItemAsync("EnrollmentEncryptionKeyStorageKey", new EncryptionKey(encryptionKey), StorageScope.CreateForApp());
                await DeleteItemAsync("EnrollmentEncryptionKey", StorageScope.CreateForApp()).ConfigureAwait(false);
            }

            var sessionEncryptionKey = await GetNonVersionedItemAsync<byte[]>("SessionSecureStorageKey", StorageScope.CreateForApp()).ConfigureAwait(false);
            if (sessionEncryptionKey != null)
            {
                await SaveItemAsync("SessionStorageKey", new EncryptionKey(sessionEncryptionKey), StorageScope.CreateForApp());
                await DeleteItemAsync("SessionSecureStorageKey", StorageScope.CreateForApp()).ConfigureAwait(false);
            }

            byte[] offlineMutationEncryptionKey = await GetNonVersionedItemAsync<byte[]>("D62CD7C118C14E69922B18F6302DBC9D", StorageScope.CreateForApp()).ConfigureAwait(false); ;
            if (offlineMutationEncryptionKey != null)
            {
                await SaveItemAsync("OfflineMutationServiceEncryptionKeyStorageKey", new EncryptionKey(offlineMutationEncryptionKey), StorageScope.CreateForApp());
                await DeleteItemAsync("D62CD7C118C14E69922B18F6302DBC9D", StorageScope.CreateForApp()).ConfigureAwait(false);
            }
        }

        async Task ISecureStorageEntrySetMigrator.MigrateAsync()
        {
            // Writes a fresh empty index under the new key; entries listed in the old index are
            // not carried over.
            await SaveItemAsync("ZenreNorSecureStorageIndexStorageKey", new SecureStorageEntrySet(), StorageScope.CreateForApp()).ConfigureAwait(false);
            await DeleteItemAsync("ZenreNorSecureStorageIndex", StorageScope.CreateForApp()).ConfigureAwait(false);
        }
        #endregion
    }
}
