/*
 * Stores the serialized, encrypted results of read calls in an SQLite table. Each row is keyed by
 * URI plus hashed environment, user, parameter and patient values, and carries a class id and an
 * expiry time. The constructor creates the table, starts a self-rescheduling cleanup that deletes
 * expired rows, and subscribes to committed-change messages that delete rows by class id. Writes,
 * cleanup, invalidation and clearing all pass through one single-slot semaphore, while ReadAsync
 * queries without it. Dispose cancels the cleanup chain and unsubscribes.
 */
using ZenreNor.Mobile.Core.Encryption;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using SQLite;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <inheritdoc />
    public sealed class SQLiteReadCache : IReadCache, IDisposable
    {
        /// <summary>
        /// Wait before each cleanup pass; each pass sleeps this long, deletes expired rows, then
        /// schedules the next pass.
        /// </summary>
        private readonly TimeSpan _cleanupDelay;
        private readonly SQLiteConnection _connection;
        /// <summary>
        /// Optional services may resolve to null, and every use goes through ?. so the cache still
        /// works without a background task service or messaging service.
        /// </summary>
        private readonly Lazy<IBackgroundTaskService> _backgroundTaskService = new Lazy<IBackgroundTaskService>(ServiceLocator.Default.GetOptionalService<IBackgroundTaskService>);
        /// <summary>
        /// Cancelled in Dispose to end the recurring cleanup chain.
        /// </summary>
        private readonly CancellationTokenSource _disposeTokenSource = new CancellationTokenSource();
        private readonly Lazy<IEncryptionService> _encryptionService = new Lazy<IEncryptionService>(ServiceLocator.Default.GetService<IEncryptionService>);
        private readonly Lazy<IMessagingService> _messagingService = new Lazy<IMessagingService>(ServiceLocator.Default.GetOptionalService<IMessagingService>);
        /// <summary>
        /// Count of one, so only one table mutation (write, cleanup, invalidation or clear) runs at
        /// a time.
        /// </summary>
        private readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1);

        /// <summary>
        /// Initializes a new instance of the <see cref="SQLiteReadCache"/> class.
        /// </summary>
        /// <param name="cleanupDelay">The delay between cleaning.</param>
        public SQLiteReadCache(TimeSpan cleanupDelay)
        {
            ISQLiteConnectionProvider connectionProvider = ServiceLocator.Default.GetService<ISQLiteConnectionProvider>();

            // A provider that returns no connection makes construction fail here, before any table
            // work.
            _connection = connectionProvider.GetConnection("ReadCache.db3") ?? throw new NullReferenceException("No SQLiteConnection available");
            // sqlite-net creates the ReadCacheItems table if it does not exist yet.
            _connection.CreateTable<CacheItem>();
            ((IInternalPersistencyService)ServiceLocator.Default.GetService<IPersistencyService>()).RegisterTable(_connection.DatabasePath, _connection.GetMapping<CacheItem>());

            _cleanupDelay = cleanupDelay;
            // Starts the first cleanup pass; without a background task service no pass ever runs
            // and expired rows stay until overwritten or cleared.
            _backgroundTaskService.Value?.Start(CleanupAsync(_disposeTokenSource.Token));
            // The subscription is keyed by this instance so Dispose can remove it.
            _messagingService.Value?.Subscribe<ChangesCommittedMessage>(this, msg => OnChangesCommitted(msg.ClassId));
        }

        /// <summary>
        /// Delete all items that have expired.
        /// </summary>
        private async Task CleanupAsync(CancellationToken cancellationToken)
        {
            // Cancellation makes the delay throw, ending the chain before the lock is taken. With
            // a 5 minute delay, passes run roughly every 5 minutes plus the delete time.
            await Task.Delay(_cleanupDelay, cancellationToken).ConfigureAwait(false);

            // Cancellation here also throws before the try, so the semaphore is not released for a
            // slot it never got.
            await _writeLock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                var now = DateTime.UtcNow;

                // Removes rows whose UTC expiry lies before now; the Expiration index covers this
                // filter.
                _connection.Table<CacheItem>().Where(i => i.ExpiresAt < now).Delete();
            }
            finally
            {
                _writeLock.Release();
                // Scheduling in finally means the next pass is queued even when the delete threw,
                // though that exception still faults this task.
                if (!cancellationToken.IsCancellationRequested)
                {
                    _backgroundTaskService.Value?.Start(CleanupAsync(cancellationToken));
                }
            }
        }

        /// <summary>
        /// Decrypt the text.
        /// </summary>
        /// <param name="text">The text to encrypt.</param>
        /// <param name="key">The read cache key.</param>
        private Task<string> DecryptAsync(string text, ReadCacheKey key)
        {
            // The scope decides under which storage scope the encryption key is kept.
            StorageScope storageScope = GetStorageScope(key);

            // Key name, caching strategy and scope match EncryptAsync; keep the two in step so
            // stored data is read with the settings it was written with.
            var encryptionKeyStorageSettings = new EncryptionKeyStorageSettings(
                key: "CacheEncryptionKeyStorageKey",
                encryptionKeyCachingStrategy: EncryptionKeyCachingStrategy.RemoveFromCacheOnAppTermination,
                storageScope: storageScope);

            return _encryptionService.Value.DecryptStringAsync(text, encryptionKeyStorageSettings);
        }

        /// <summary>
        /// Encrypt the text.
        /// </summary>
        /// <param name="text">The text to encrypt.</param>
        /// <param name="key">The read cache key.</param>
        private Task<string> EncryptAsync(string text, ReadCacheKey key)
        {
            StorageScope storageScope = GetStorageScope(key);

            var encryptionKeyStorageSettings = new EncryptionKeyStorageSettings(
                key: "CacheEncryptionKeyStorageKey",
                encryptionKeyCachingStrategy: EncryptionKeyCachingStrategy.RemoveFromCacheOnAppTermination,
                storageScope: storageScope);

            return _encryptionService.Value.EncryptStringAsync(text, encryptionKeyStorageSettings);
        }

        /// <summary>
        /// Precedence is rights user, then environment, then app. A key with EnvironmentId set
        /// while a rights user is signed in gets the rights-user scope. The scope is taken from the
        /// current state at each call, not from the time the row was written.
        /// </summary>
        private StorageScope GetStorageScope(ReadCacheKey key)
        {
            if (ApplicationInfo.CurrentRightsUserId != null)
            {
                return StorageScope.CreateForRightsUser();
            }

            if (key.EnvironmentId != null)
            {
                return StorageScope.CreateForEnvironment();
            }

            return StorageScope.CreateForApp();
        }

        /// <summary>
        /// Hash the text.
        /// </summary>
        /// <param name="text">The text to hash.</param>
        private string Hash(string text) => Convert.ToBase64String(_encryptionService.Value.HashString(text));

        /// <inheritdoc />
        public async void InvalidateClassId(string classId)
        {
            // Being async void, this returns to the caller at the first await and the caller
            // cannot await it or observe its exceptions.
            await _writeLock.WaitAsync().ConfigureAwait(false);
            try
            {
                var _ = DateTime.UtcNow;

                // Deletes every row with this class id, whatever its expiry or key.
                _connection.Table<CacheItem>().Where(i => i.ClassId == classId).Delete();
            }
            finally
            {
                _writeLock.Release();
            }
        }

        private void OnChangesCommitted(string classId)
        {
            // Messages without a class id leave the cache untouched.
            if (classId != null)
            {
                InvalidateClassId(classId);
            }
        }

        /// <inheritdoc />
        public async void Clear()
        {
            await _writeLock.WaitAsync();
            try
            {
                // Runs under the lock so the drop and recreate cannot interleave with a write or
                // cleanup pass.
                ClearTable();
            }
            finally
            {
                _writeLock.Release();
            }
        }

        private void ClearTable()
        {
            try
            {
                // Drops and recreates the table instead of deleting rows; any exception is logged
                // and swallowed, so Clear never reports failure.
                _connection.DropTable<CacheItem>();
                _connection.CreateTable<CacheItem>();
            }
            catch (Exception exception)
            {
                ServiceLocator.Default.GetService<ILogService>().LogException(exception, "Error while clearing table");
            }
        }

        /// <inheritdoc />
        public Task<ReadCacheResult> ReadAsync(ReadCacheKey key, Type dataType) =>
            Task.Run(async () =>
            {
                try
                {
                    // Key parts are hashed exactly as in WriteAsync so the queried values equal
                    // the stored ones; SerializedParameters is hashed without a null check.
                    string hashedEnvironmentId = key.EnvironmentId == null ? null : Hash(key.EnvironmentId);
                    var hashedParameters = Hash(key.SerializedParameters);
                    var hashedPatientId = key.PatientId == null ? null : Hash(key.PatientId);
                    var hashedUserId = key.UserId == null ? null : Hash(key.UserId);

                    // The filter uses the five columns of the composite Search index. This query
                    // runs without the write lock.
                    var cacheItem = _connection.Table<CacheItem>().Where(i => i.Uri == key.Uri &&
                                                                         i.HashedEnvironmentId == hashedEnvironmentId &&
                                                                         i.HashedUserId == hashedUserId &&
                                                                         i.HashedParameters == hashedParameters &&
                                                                         i.HashedPatientId == hashedPatientId)
                                               .FirstOrDefault();

                    // A miss returns null, the same value as the error path below, so callers
                    // cannot tell the two apart.
                    if (cacheItem == null)
                    {
                        return null;
                    }

                    // A row written with null data yields a result with null data but a real
                    // expiry, which differs from a miss.
                    var data = cacheItem.EncryptedData == null ? null : await DecryptAsync(cacheItem.EncryptedData, key).ConfigureAwait(false);
                    var deserializedData = data == null ? null : data.Deserialize(dataType);

                    // Expiry is not checked here; an expired row is still returned with its
                    // ExpiresAt so the caller decides.
                    return new ReadCacheResult(deserializedData, cacheItem.ExpiresAt);
                }
                catch (Exception e)
                {
                    // Any failure, including a decrypt or deserialize error, is logged when a log
                    // service exists and reported as a miss.
                    ServiceLocator.Default.GetOptionalService<ILogService>()?.LogError($"Error while reading {key.Uri} from cache: {e}");

                    return null;
                }
            });

        /// <inheritdoc />
        public Task WriteAsync(ReadCacheKey key, object data, Type dataType, string dataClassId, TimeSpan lifetime) =>
            Task.Run(async () =>
            {
                try
                {
                    string hashedEnvironmentId = key.EnvironmentId == null ? null : Hash(key.EnvironmentId);
                    var hashedParameters = Hash(key.SerializedParameters);
                    var hashedPatientId = key.PatientId == null ? null : Hash(key.PatientId);
                    var hashedUserId = key.UserId == null ? null : Hash(key.UserId);

                    // One timestamp feeds both CreatedAt and ExpiresAt: now 12:00 UTC with a 10
                    // minute lifetime gives ExpiresAt 12:10 UTC.
                    var now = DateTime.UtcNow;

                    string serializedData = data?.Serialize(dataType);
                    // Serialization and encryption happen before the lock, so the lock covers only
                    // the lookup and the upsert.
                    string encryptedData = serializedData == null ? null : await EncryptAsync(serializedData, key).ConfigureAwait(false);

                    await _writeLock.WaitAsync().ConfigureAwait(false);
                    try
                    {
                        // Lookup and upsert share one lock hold, so two writes of the same key
                        // cannot both insert a new row.
                        var existingRecord = _connection.Table<CacheItem>().Where(i => i.Uri == key.Uri &&
                                                                                  i.HashedEnvironmentId == hashedEnvironmentId &&
                                                                                  i.HashedUserId == hashedUserId &&
                                                                                  i.HashedParameters == hashedParameters &&
                                                                                  i.HashedPatientId == hashedPatientId).FirstOrDefault();
                        // Reusing the existing row's Id makes InsertOrReplace overwrite it; a null
                        // Id lets autoincrement add a new row.
                        var record = new CacheItem
                        {
                            ClassId = dataClassId,
                            CreatedAt = now,
                            EncryptedData = encryptedData,
                            ExpiresAt = now.Add(lifetime),
                            HashedEnvironmentId = hashedEnvironmentId,
                            HashedParameters = hashedParameters,
                            HashedPatientId = hashedPatientId,
                            HashedUserId = hashedUserId,
                            Id = existingRecord?.Id,
                            Uri = key.Uri,
                        };

                        _connection.InsertOrReplace(record);
                    }
                    finally
                    {
                        _writeLock.Release();
                    }
                }
                catch (Exception e)
                {
                    // Failures are logged and swallowed, so the returned task completes normally
                    // even when nothing was stored.
                    ServiceLocator.Default.GetOptionalService<ILogService>()?.LogError($"Error while writing {key.Uri} to cache: {e}");
                }
            });

        /// <summary>
        /// Frees, releases or resets unmanaged resources.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Cancelling ends a pending delay or lock wait in CleanupAsync.
            _disposeTokenSource.Cancel();
            _messagingService.Value?.Unsubscribe<ChangesCommittedMessage>(this);
        }

        /// <summary>
        /// Property names map to shorter column names; the hashed values are stored, not the raw
        /// ones.
        /// </summary>
        [Table("ReadCacheItems")]
        private class CacheItem
        {
            public string ClassId { get; set; }

            public DateTime CreatedAt { get; set; }

            [Column("Data")]
            public string EncryptedData { get; set; }

            [Indexed(Name = "Expiration")]
            public DateTime ExpiresAt { get; set; }

            /// <summary>
            /// Order values place the Search index columns as Uri, EnvironmentId, UserId,
            /// Parameters, PatientId, matching the lookup filter.
            /// </summary>
            [Column("EnvironmentId"), Indexed(Name = "Search", Order = 2)]
            public string HashedEnvironmentId { get; set; }

            [Column("Parameters"), Indexed(Name = "Search", Order = 4)]
            public string HashedParameters { get; set; }

            [Column("PatientId"), Indexed(Name = "Search", Order = 5)]
            public string HashedPatientId { get; set; }

            [Column("UserId"), Indexed(Name = "Search", Order = 3)]
            public string HashedUserId { get; set; }

            /// <summary>
            /// Nullable so a row not yet inserted has a null Id and gets one from autoincrement.
            /// </summary>
            [AutoIncrement, PrimaryKey]
            public int? Id { get; set; }

            [Indexed(Name = "Search", Order = 1)]
            public string Uri { get; set; }
        }
    }
}
