namespace ZenreNor.Mobile.Core.Data.Cache
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Threading.Tasks;
    using Authentication;
    using Extensions;
    using Services.Interface;

    /// <summary>Provides access to a cache which is stored in memory only and expires on exit of the application.</summary>
    public sealed class InMemoryReadCache : IReadCache, IDisposable
    {
        private readonly int _maxCacheSize;
        private readonly Lazy<IMessagingService> _messagingService = new Lazy<IMessagingService>(ServiceLocator.Default.GetOptionalService<IMessagingService>);
        private readonly ConcurrentDictionary<ReadCacheKey, CacheItem> _store = new ConcurrentDictionary<ReadCacheKey, CacheItem>();

        /// <summary>Initializes an instance of <see cref="InMemoryReadCache"/>.</summary>
        /// <param name="maxCacheSize">The maximum number of items the cache can contain.</param>
        public InMemoryReadCache(int maxCacheSize)
        {
            if (maxCacheSize <= 0) throw new ArgumentOutOfRangeException("maxCacheSize", "Value must be a positive integer");

            _maxCacheSize = maxCacheSize;

            // Both subscriptions are optional; without a messaging service the cache is never
            // cleared on commit or logoff.
            _messagingService.Value?.Subscribe<ChangesCommittedMessage>(this, msg => OnChangesCommitted(msg.ClassId), null);
            _messagingService.Value?.Subscribe<UserLoggedOffMessage>(this, ClearCache, null);
        }

        private void ClearCache(object obj, UserLoggedOffMessage message)
        {
            Clear();
        }

        private void Cleanup()
        {
            // Removes only the surplus over the limit, taking keys in dictionary enumeration
            // order, which is not insertion or age order. With a limit of 100 and 103 items, three
            // arbitrary keys go.
            foreach (var itemToRemove in _store.Keys.Take(Math.Max(0, _store.Count - _maxCacheSize)))
                _store.TryRemove(itemToRemove, out _);
        }

        /// <summary>
        /// Invalidates all cached items belonging to the specified <see cref="HiX.Contracts.IFieldInfo.ClassId"/>.
        /// </summary>
        /// <param name="classId">The class ID to invalidate.</param>
        public void InvalidateClassId(string classId)
        {
            // The matches are copied to a list first so that removal does not happen while the
            // query over the store is still enumerating.
            _store.Where(d => d.Value.ClassId == classId).ToList().ForEach(d => _store.TryRemove(d.Key, out _));
        }

        private void OnChangesCommitted(string classId)
        {
            // A commit message without a class ID invalidates nothing.
            if (classId != null) InvalidateClassId(classId);
        }

        /// <inheritdoc />
        public Task<ReadCacheResult> ReadAsync(ReadCacheKey key, Type dataType)
        {
            return Task.Run(() =>
            {
                try
                {
                    // A missing key yields a null task result, not a result object, so callers
                    // must check for null before reading ExpiresAt.
                    if (!_store.TryGetValue(key, out var item)) return null;
                    // Expired items are still returned; the caller decides through
                    // ReadCacheResult.IsExpired whether to use them.
                    return new ReadCacheResult(item.SerializedData?.Deserialize(dataType), item.ExpiresAt);
                }
                catch (Exception ex)
                {
                    // Any read failure is logged and treated as a cache miss, so a corrupt entry
                    // never throws to the caller.
                    ServiceLocator.Default.GetOptionalService<ILogService>()?.LogError($"Error while reading {key.Uri} from cache: {ex}");
                    return null;
                }
            });
        }

        /// <inheritdoc />
        public Task WriteAsync(ReadCacheKey key, object data, Type dataType, string dataClassId, TimeSpan lifetime)
        {
            return Task.Run(() =>
            {
                // The check runs before the write, so after the write the store can hold one item
                // more than the limit. Items that have expired are not evicted here; only the
                // count is checked.
                if (_store.Count > _maxCacheSize) Cleanup();

                try
                {
                    var now = DateTime.UtcNow;
                    var serializedData = data?.Serialize(dataType);
                    // The indexer overwrites any existing entry for the same key, so rewriting a
                    // key never grows the count. Null data is stored with null serialized data and
                    // reads back as null data.
                    _store[key] = new CacheItem { ClassId = dataClassId, CreatedAt = now, ExpiresAt = now.Add(lifetime), Key = key, SerializedData = serializedData };
                }
                catch (Exception ex)
                {
                    ServiceLocator.Default.GetOptionalService<ILogService>()?.LogError($"Error while writing {key.Uri} to cache: {ex}");
                }
            });
        }

        /// <inheritdoc />
        public void Clear()
        {
            _store.Clear();
        }

        private class CacheItem
        {
            public string ClassId { get; set; }

            /// <summary>The date and time when the cache item was created, in UTC.</summary>
            public DateTime CreatedAt { get; set; }

            /// <summary>The date and time when until the cache item is valid, in UTC.</summary>
            public DateTime ExpiresAt { get; set; }

            /// <summary>The cached <see cref="ReadCacheKey" />.</summary>
            public ReadCacheKey Key { get; set; }

            /// <summary>The serialized data.</summary>
            public string SerializedData { get; set; }
        }

        void IDisposable.Dispose()
        {
            // Unsubscribing here keeps the messaging service from holding on to a disposed cache.
            _messagingService.Value?.Unsubscribe<ChangesCommittedMessage>(this);
            _messagingService.Value?.Unsubscribe<UserLoggedOffMessage>(this);
        }
    }
}
