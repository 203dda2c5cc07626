/*
 * Answers whether a versioned call is available, running the supplied versioning call at most once
 * per category and key while a result is cached. Results are kept in a VersioningCache with its
 * own database file. Logon and logoff messages mark the cache for clearing and clear it at once
 * when online. The next session-created message clears it if the mark is still set.
 */
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Has
{
    internal sealed class VersioningCachingService : IVersioningCachingService, IDisposable
    {
        private readonly VersioningCache _cache;
        /// <summary>
        /// One semaphore per concatenated category and key, so concurrent lookups for different
        /// keys do not wait on each other.
        /// </summary>
        private ConcurrentDictionary<object, SemaphoreSlim> _semaphores = new ConcurrentDictionary<object, SemaphoreSlim>();
        private const string DatabaseFile = "VersioningCache.db3";
        private bool _shouldClearCache = false;
        private IMessagingService MessagingService => ServiceLocator.Default.GetOptionalService<IMessagingService>();

        public VersioningCachingService(ISQLiteAsyncConnectionProvider provider)
        {
            _cache = new VersioningCache(provider.GetConnection(DatabaseFile));

            MessagingService.Subscribe<SessionCreatedMessage>(this, async msg => await SessionCreated());
            MessagingService.Subscribe<UserLoggedOnMessage>(this, async msg => await ClearCacheAsync());
            MessagingService.Subscribe<UserLoggedOffMessage>(this, async msg => await ClearCacheAsync());
        }

        private async Task ClearCacheAsync()
        {
            _shouldClearCache = true;
            // When offline, the clear is left to the next session creation.
            if (!ApplicationInfo.AppIsWorkingOffline)
                await _cache.ClearAsync();
        }

        private async Task SessionCreated()
        {
            // Example: a logoff while offline sets the flag, and the later session-created message
            // resets it and clears the cache.
            if (_shouldClearCache)
            {
                _shouldClearCache = false;
                await _cache.ClearAsync();
            }
        }

        public async Task<CallAvailability> FetchVersioningCallAsync(string cacheCategory, string cacheKey, Func<Task<bool>> versioningCall)
        {
            var cachedItem = await _cache.ReadFromCacheAsync(cacheCategory, cacheKey);
            if (cachedItem == null)
            {
                var semaphore = _semaphores.GetOrAdd(cacheCategory + cacheKey, _ => new SemaphoreSlim(1, 1));
                await semaphore.WaitAsync();
                try
                {
                    cachedItem = await _cache.ReadFromCacheAsync(cacheCategory, cacheKey); // Run again, in case another thread finished while we were waiting for the semaphore
                    if (cachedItem == null)
                    {
                        var versioningResult = false;
                        try
                        {
                            // A call that throws is logged and reported with CallSucceeded false;
                            // nothing is written, so the next request tries again.
                            versioningResult = await versioningCall();
                        }
                        catch (Exception ex)
                        {
                            ServiceLocator.Default.GetService<ILogService>().LogWarning($"Versioning call {cacheKey} failed: {ex.Message}", ex.StackTrace);
                            return new CallAvailability { CallSucceeded = false };
                        }
                        // A false result is cached too, so an unavailable call is not retried
                        // until the cache is cleared.
                        await _cache.WriteToCacheAsync(cacheCategory, cacheKey, versioningResult);
                        return new CallAvailability { CallSucceeded = true, IsAvailable = versioningResult };
                    }
                }
                finally
                {
                    semaphore.Release();
                }
            }
            // Cached items always report success, and the stored Exists value becomes IsAvailable.
            return new CallAvailability { CallSucceeded = true, IsAvailable = cachedItem.Exists };
        }

        /// <summary>
        /// Releases the three subscriptions made in the constructor.
        /// </summary>
        public void Dispose()
        {
            MessagingService.Unsubscribe<UserLoggedOffMessage>(this);
            MessagingService.Unsubscribe<UserLoggedOnMessage>(this);
            MessagingService.Unsubscribe<SessionCreatedMessage>(this);
        }
    }
}
