/*
 * Serves download, upload and offline view caches that share one SQLite connection to
 * CacheStore.db3. The connection is opened through the provider on the first use of any of them,
 * and each cache object is built once and then reused. Encryption calls are passed on to the
 * download cache.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Cache.Has;
using ZenreNor.Mobile.Core.Encryption;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Cache;
using SQLite;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services
{
    internal sealed class HasCacheService : ICacheService, IHasCacheService, ISupportsEncryption
    {
        private const string DatabaseFile = "CacheStore.db3";

        private readonly Lazy<SQLiteAsyncConnection> _connection;
        private readonly ISQLiteAsyncConnectionProvider _connectionProvider;
        private IDownloadCache _download;
        private IUploadCache _upload;
        private DefaultViewCacheAccessor _offlineViewCacheAccessor;

        public HasCacheService(ISQLiteAsyncConnectionProvider connectionProvider)
        {
            _connectionProvider = connectionProvider ?? throw new ArgumentNullException(nameof(connectionProvider));
            // Lazy delays opening the database until a cache is first used; in its default mode
            // the factory runs once even with concurrent callers.
            _connection = new Lazy<SQLiteAsyncConnection>(() => connectionProvider.GetConnection(DatabaseFile));
        }

        /// <summary>
        /// Created on first access and kept; the same connection also backs Upload and the offline
        /// view accessor.
        /// </summary>
        public IDownloadCache Download => _download ?? (_download = new HasDownloadCache(_connection.Value));

        public IUploadCache Upload => _upload ?? (_upload = new HasUploadCache(_connection.Value));

        DefaultViewCacheAccessor IHasCacheService.OfflineViewCacheAccessor =>
            _offlineViewCacheAccessor ?? (_offlineViewCacheAccessor = BuildOfflineViewCacheAccessor());

        /// <summary>
        /// Both encryption members cast the download cache, so that cache must implement
        /// ISupportsEncryption.
        /// </summary>
        Task<TData> ISupportsEncryption.DecryptDataAsync<TData>(string stream) =>
         ((ISupportsEncryption)Download).DecryptDataAsync<TData>(stream);

        Task<string> ISupportsEncryption.EncryptDataAsync<TData>(TData data, bool useLegacy) =>
            ((ISupportsEncryption)Download).EncryptDataAsync(data, useLegacy);

        private DefaultViewCacheAccessor BuildOfflineViewCacheAccessor()
        {
            var view = new ViewAccessor();
            view.RegisterResolver(new OfflineViewCacheResolver(_connection.Value));

            // The view accessor is registered under the application's identifier and resolves
            // offline views from the shared connection.
            var collection = new DefaultViewCacheAccessor(ApplicationInfo.ApplicationId);
            collection.RegisterAccessor<IViewAccessor>(view);

            return collection;
        }
    }
}
