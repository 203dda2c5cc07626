/*
 * Stores yes/no availability results per category and name in an in-memory dictionary, backed by a
 * SQLite table that is read, written or dropped only while the app works offline. Memory is always
 * consulted first. The table is queried only on a memory miss in offline mode, and rows found
 * there are copied into memory. The dictionary is guarded by a lock, and the database by a
 * one-slot semaphore.
 */
using ZenreNor.Mobile.Core.Data.Cache.Has;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

namespace ZenreNor.Mobile.Core.Data.Has
{
    internal class VersioningCache : HasCache
    {
        /// <summary>
        /// A semaphore rather than a lock, because C# forbids await inside a lock body; at most one
        /// database operation runs at a time.
        /// </summary>
        private readonly SemaphoreSlim _readWriteLock;
        private readonly Dictionary<string, VersioningCacheItem> _cache;

        internal VersioningCache(SQLiteAsyncConnection connection)
            : base(connection)
        {
            this._readWriteLock = new SemaphoreSlim(1);
            this._cache = new Dictionary<string, VersioningCacheItem>();
        }

        private async Task EnsureCacheExistsAsync()
        {
            await EnsureTableExists<VersioningCacheItem>();
        }

        internal async Task<VersioningCacheItem> ReadFromCacheAsync(string category, string name)
        {
            var key = category + name;
            lock (_cache)
            {
                if (_cache.TryGetValue(key, out var cached))
                    return cached;
            }

            // When online, a memory miss is final and returns null without touching the database.
            if (!ApplicationInfo.AppIsWorkingOffline)
                return null;

            await EnsureCacheExistsAsync();
            await _readWriteLock.WaitAsync();
            try
            {
                var item = await Connection.Table<VersioningCacheItem>()
                .Where(o => o.Category == category && o.Name == name)
                .FirstOrDefaultAsync();

                if (item != null)
                    lock (_cache) _cache[key] = item;

                return item;
            }
            finally
            {
                _readWriteLock.Release();
            }
        }
        internal async Task WriteToCacheAsync(string category, string name, bool exists)
        {
            var key = category + name;
            await EnsureCacheExistsAsync();

            var item = new VersioningCacheItem
            {
                CreatedAt = DateTime.Now,
                Category = category,
                Name = name,
                Exists = exists
            };

            // Memory is updated before the offline check, so online writes are visible to later
            // reads in this process only.
            lock (_cache) _cache[key] = item;

            if (!ApplicationInfo.AppIsWorkingOffline)
                return;

            await _readWriteLock.WaitAsync();
            try
            {
                await Connection.InsertAsync(item);
            }
            finally
            {
                _readWriteLock.Release();
            }
        }

        internal async Task ClearAsync()
        {
            // When online, only memory is cleared and the table keeps its rows; after a drop, the
            // next offline read or write recreates the table through EnsureCacheExistsAsync.
            lock (_cache) _cache.Clear();

            if (!ApplicationInfo.AppIsWorkingOffline)
                return;

            await _readWriteLock.WaitAsync();
            try
            {
                await Connection.DropTableAsync<VersioningCacheItem>();
            }
            finally
            {
                _readWriteLock.Release();
            }
        }
    }
}
