using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Encryption;
using ZenreNor.Mobile.Core.Services.Interface;
using SQLite;

namespace ZenreNor.Mobile.Core.Data.Cache.Has
{
    /// <summary>
    /// Base class that holds abilities to store data in the cache that is part of HAS. Encapsulates <see cref="ZenreNor.Mobile.Core.Services.Interface.IEncryptionService"/> and <see cref="IPersistencyService"/>.
    /// </summary>
    internal abstract class HasCache : ISupportsEncryption
    {
        /// <summary>
        /// Cache base class that gives a SQLite connection, JSON helpers and encryption with one
        /// key setting for each cache type.
        /// </summary>
        protected SQLiteAsyncConnection Connection { get; }

        protected IEncryptionService EncryptionService => ServiceLocator.Default.GetService<IEncryptionService>();

        protected IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        /// <summary>
        /// Derived caches can override these settings to use a separate key. The default key is
        /// scoped to the environment and is removed from the key cache on login.
        /// </summary>
        protected virtual EncryptionKeyStorageSettings EncryptionKeyStorageSettings 
            => new EncryptionKeyStorageSettings("CacheEncryptionKeyStorageKey",
                                                EncryptionKeyCachingStrategy.RemoveFromCacheOnLoggedIn,
                                                StorageScope.CreateForEnvironment());

        public HasCache(SQLiteAsyncConnection connection)
        {
            // A null connection fails at construction instead of at the first query.
            Connection = connection ?? throw new ArgumentNullException(nameof(connection));
        }

        /// <summary>
        /// Ensures that a certain table exist in the cache
        /// </summary>
        protected async Task EnsureTableExists<TTable>() where TTable : new()
        {
            // The mapping is registered with the persistency service for this database path, so
            // that service knows the table.
            await RegisterTable<TTable>();

            await Connection.CreateTableAsync<TTable>();
        }

        /// <summary>
        /// Registers the mapping of a table with the <see cref="IPersistencyService"/> for the database of this cache.
        /// </summary>
        private async Task RegisterTable<TTable>() where TTable : new()
        {
            TableMapping tableMapping = await Connection.GetMappingAsync<TTable>();
            (ServiceLocator.Default.GetService<IPersistencyService>() as IInternalPersistencyService).RegisterTable(Connection.DatabasePath, tableMapping);
        }

        /// <summary>
        /// Serializes the parameter data to a JSON string.
        /// </summary>
        protected string SerializeData<TData>(TData data)
        {
            return MobileJsonSerializer.Serialize(data);
        }

        /// <summary>
        /// Deserialize the content of the <paramref name="stream"/> to the correct object.
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        /// <param name="stream">string containing a serialized <typeparamref name="TData"/>.</param>
        /// <returns></returns>
        protected TData DeserializeData<TData>(string stream)
        {
            return MobileJsonSerializer.Deserialize<TData>(stream);
        }

        /// <summary>
        /// Explicit implementations, so encryption is reached through ISupportsEncryption and
        /// always uses this cache's key settings.
        /// </summary>
        Task<TData> ISupportsEncryption.DecryptDataAsync<TData>(string stream)
            => EncryptionService.DecryptDataAsync<TData>(stream, EncryptionKeyStorageSettings);

        /// <summary>
        /// The useLegacy flag is not passed on; encryption always uses the current settings.
        /// </summary>
        Task<string> ISupportsEncryption.EncryptDataAsync<TData>(TData data, bool useLegacy)
            => EncryptionService.EncryptDataAsync(data, EncryptionKeyStorageSettings);
    }
}
