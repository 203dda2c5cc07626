using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Services;
using SQLite;

namespace ZenreNor.Mobile.Core.Data.Cache.Has
{
    /// <summary>
    /// Is a cache for service call metadata specific to Has
    /// </summary>
    internal sealed class HasUploadCache : HasCache, IUploadCache
    {
        #region Fields

        /// <summary>
        /// Set only after the table is known to exist, so later calls skip the existence check; two
        /// concurrent first calls may both run it.
        /// </summary>
        private volatile bool _isInitialized;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HasUploadCache" /> class.
        /// </summary>
        /// <param name="connection">The cache connection.</param>
        public HasUploadCache(SQLiteAsyncConnection connection) : base(connection)
        {
        }

        #endregion

        #region IUploadCache implementation
        /// <summary>
        /// Persists the specified service call's metadata.
        /// </summary>
        /// <param name="call">A service call.</param>
        /// <param name="context">A service context.</param>
        /// <returns>The ID of the inserted record.</returns>
        public async Task<int?> WriteAsync(ISupportsCache call, ServiceCallContext context)
        {
            // The table must exist before the insert below.
            await InitializeStorageAsync();
            // The cast throws InvalidCastException when the call does not also implement
            // IHasServiceCallDefinition.
            var definition = (IHasServiceCallDefinition)call;

            // Inputs are encrypted, the session ID only hashed, so rows can later be matched by
            // session without storing it in plain form.
            var storedCall = new StoredHasUploadServiceCall
            {
                CallDefinitionType = call.GetType().AssemblyQualifiedName,
                EncryptedInputs = call.Inputs == null ? null : await EncryptionService.EncryptDataAsync(new CacheInputs
                {
                    Values = call.Inputs.ToList()
                }, EncryptionKeyStorageSettings),
                HashedSessionId = definition.Level >= ClientActionHelperLevel.User ? EncryptionService.HashData(SessionService.CurrentSessionId) : null,
                EncryptedDossierId = definition.Level >= ClientActionHelperLevel.Patient ? await EncryptionService.EncryptDataAsync(context.PatientId, EncryptionKeyStorageSettings) : null,
                Timestamp = DateTime.UtcNow,
                TrackingId = Guid.NewGuid(),
                CurrentSessionId = SessionService.CurrentSessionId,
                ServerUserUri = context.ServerSessionContext.UserUri
            };

            // A new record has no Id yet; the Id returned below is the one set on the object by
            // the insert.
            await Connection.InsertOrReplaceAsync(storedCall);

            // Logging happens after the insert so the logged tracking ID belongs to a stored row.
            await LogAddedUploadAsync(storedCall);

            // Listeners are told only once the row is stored, so a query they run will already see
            // it.
            MessagingService.Send(new UploadAddedMessage(), this);

            return storedCall.Id;
        }

        /// <summary>
        /// Creates a service call definition for the specified cache item.
        /// </summary>
        /// <param name="call">Stored data specific to this service call.</param>
        /// <returns>A service call definition.</returns>
        public async Task<IServiceCallDefinition> CreateDefinitionAsync(StoredUploadServiceCall call)
        {
            if (call == null)
            {
                throw new ArgumentNullException(nameof(call));
            }
            // Rows written without inputs yield null, which creates the instance with the
            // parameterless constructor.
            CacheInputs inputs = call.EncryptedInputs == null ? null : await EncryptionService.DecryptDataAsync<CacheInputs>(call.EncryptedInputs, EncryptionKeyStorageSettings);

            // The stored assembly-qualified name must still resolve and the decrypted values must
            // match a constructor's parameters in order; otherwise this throws.
            return (IServiceCallDefinition)Activator.CreateInstance(Type.GetType(call.CallDefinitionType), inputs?.Values.Select(i => i.UntypedValue).ToArray());
        }

        /// <summary>
        /// Gets all stored calls.
        /// </summary>
        /// <returns>All calls that may be uploaded.</returns>
        public async Task<IEnumerable<StoredUploadServiceCall>> GetAllAsync()
        {
            await InitializeStorageAsync();

            // Rows are matched by hash, so the same hashing must be used here as in WriteAsync.
            var hashedSessionId = EncryptionService.HashData(SessionService.CurrentSessionId);

            // Rows written under the legacy session ID are also returned, so they can still be
            // uploaded.
            var hashedLegacySessionId = EncryptionService.HashData(SessionService.LegacySessionId);

            // Rows whose hashed session ID is null, written below user-session level, match
            // neither hash and are not returned here.
            return await Connection.Table<StoredHasUploadServiceCall>()
                .Where(c => c.HashedSessionId == hashedSessionId || c.HashedSessionId == hashedLegacySessionId)
                .ToListAsync();
        }

        /// <summary>
        /// Removes the specified call from the cache.
        /// </summary>
        /// <param name="call">The call to remove.</param>
        /// <returns>The number of removed rows.</returns>
        public async Task<int> RemoveItemFromCache(StoredUploadServiceCall call)
        {
            await InitializeStorageAsync();
            return await Connection.DeleteAsync(call);
        }

        /// <summary>
        /// Indicates whether there are one or more non-uploaded calls.   
        /// </summary>
        public async Task<bool> HasUploads()
        {
            await InitializeStorageAsync();
            var hashedSessionId = EncryptionService.HashData(SessionService.CurrentSessionId);

            var hashedLegacySessionId = EncryptionService.HashData(SessionService.LegacySessionId);

            // Same filter as GetAllAsync, so this reports exactly whether GetAllAsync would return
            // any row.
            var uploads = await Connection.Table<StoredHasUploadServiceCall>()
                .Where(c => c.HashedSessionId == hashedSessionId || c.HashedSessionId == hashedLegacySessionId).ToListAsync();

            return uploads.Count() > 0 ? true : false;
        }

        /// <summary>
        /// Clears the cache.
        /// </summary>
        public async Task ClearAsync()
        {
            await InitializeStorageAsync();
            // Removes the rows of every session, unlike the session-filtered reads above.
            await Connection.ExecuteAsync("DELETE FROM `StoredHasUploadServiceCall`");
        }

        #endregion

        #region Private stuf

        private async Task InitializeStorageAsync()
        {
            if (!_isInitialized)
            {
                await this.EnsureTableExists<StoredHasUploadServiceCall>();
                _isInitialized = true;
            }
        }

        private Task LogAddedUploadAsync(StoredHasUploadServiceCall call)
        {
            // Throws when the stored type name no longer resolves; without the attribute the
            // action name stays empty.
            var attr = Type.GetType(call.CallDefinitionType).GetCustomAttribute<FriendlyNameAttribute>();
            var actionName = string.Empty;
            if (attr != null)
            {
                actionName = ServiceLocator.Default.GetService<IResourceService>().GetResource(attr.ResourceGroup, attr.ResourceKey);
            }

            // The resource format takes three arguments in order: session ID, action name and
            // tracking ID.
            var message = string.Format(ServiceLocator.Default.GetService<IResourceService>().GetResource("CoreApplication", "UploadCreated"), call.CurrentSessionId, actionName, call.TrackingId);
            ServiceLocator.Default.GetService<ILogService>().LogVerbose(message);

            return Task.CompletedTask;
        }

        #endregion
    }
}
