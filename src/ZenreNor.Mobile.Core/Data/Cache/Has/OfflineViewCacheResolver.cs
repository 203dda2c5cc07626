/*
 * Resolves view definitions from an SQLite table of HasView rows, where each row holds a
 * JSON-serialized view object keyed by its URI. Both synchronous and asynchronous access are
 * allowed. GetItem runs the async lookup on the thread pool and blocks until the result is ready.
 * An empty URI skips the database and yields a placeholder view built from the key's class ID and
 * view mode.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Cache;
using ZenreNor.PlatformServices.Shared.Utilities;
using SQLite;

namespace ZenreNor.Mobile.Core.Data.Cache.Has
{
    internal sealed class OfflineViewCacheResolver : INonVersionedViewCacheResolver
    {
        private readonly SQLiteAsyncConnection _connection;

        public OfflineViewCacheResolver(SQLiteAsyncConnection connection)
        {
            _connection = connection ?? throw new ArgumentNullException(nameof(connection));
        }

        public bool AllowSynchronousAccess => true;

        public bool AllowAsynchronousAccess => true;

        public string DefaultViewPlatform => throw new NotSupportedException();

        public string FileType => "AF79FE8E-FC59-40EE-9557-B2C839E209D9";

        public IViewCacheItem GetItem(IViewCacheKey key)
        {
            return Task.Run(() => GetItemAsync(key).AsTask()).GetAwaiter().GetResult();
        }

        public async ValueTask<IViewCacheItem> GetItemAsync(IViewCacheKey key)
        {
            // The table is created if needed before every lookup, so the find never runs against a
            // missing table.
            await _connection.CreateTableAsync<HasView>();
            // The cast throws for any key that is not a ViewCacheKey.
            var k = (ViewCacheKey)key;
            if (!string.IsNullOrEmpty(k.ViewUri))
            {
                try
                {
                    var data = await _connection.FindAsync<HasView>(k.ViewUri);
                    if (data == null)
                    {
                        // A missing row is turned into an exception so it takes the same
                        // log-and-rethrow path as read or parse failures.
                        throw new KeyNotFoundException();
                    }

                    var item = (PlatformServices.Shared.Protocol.ViewObject)JsonUtilities.Default.Deserialize(data.ViewObject, typeof(PlatformServices.Shared.Protocol.ViewObject), null, null, null);

                    return new ViewCacheItem(item);
                }
                catch
                {
                    ServiceLocator.Default.GetOptionalService<ILogService>()?.LogWarning($"No view found for uri {k.ViewUri}");
                    throw;
                }
            }
            else
            {
                return new ViewCacheItem(new PlatformServices.Shared.Protocol.ViewObject(new PlatformServices.Shared.Protocol.ViewVersion(k.ViewUri, k.ClassId, k.ViewMode, "")));
            }
        }
    }
}
