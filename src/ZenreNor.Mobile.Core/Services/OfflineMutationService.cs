/*
 * Stores Mutation rows in an SQLite file opened on first use and announces every inserted or
 * deleted row with an ObjectMutatedMessage. Every operation first calls CreateTableAsync, so the
 * table exists again even after ClearMutationsAsync has dropped it. Rows are grouped by an
 * optional upload id: AddMutationsAsync tags a whole batch with it and DeleteMutationsAsync
 * removes by it. The internal interface adds single inserts, per-class reads in Id order, and
 * encryption of field values with app-scoped key settings.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Encryption;
using ZenreNor.Mobile.Core.Services.Interface;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services
{
    internal sealed class OfflineMutationService : IOfflineMutationService, IInternalOfflineMutationService
    {
        private const string DatabaseFile = "Mutations.db3";
        /// <summary>
        /// Created with thread safety on, so concurrent first callers share one connection.
        /// </summary>
        private readonly Lazy<SQLiteAsyncConnection> _connection;

        /// <summary>
        /// A new settings object is built on each access, always with the same key name, caching
        /// strategy and app scope.
        /// </summary>
        private EncryptionKeyStorageSettings EncryptionKeyStorageSettings => new EncryptionKeyStorageSettings("OfflineMutationServiceEncryptionKeyStorageKey", EncryptionKeyCachingStrategy.RemoveFromCacheOnAppTermination, StorageScope.CreateForApp());
        private IEncryptionService EncryptionService => ServiceLocator.Default.GetService<IEncryptionService>();

        public OfflineMutationService(ISQLiteAsyncConnectionProvider connectionProvider)
        {
            if (connectionProvider == null)
            {
                throw new ArgumentNullException(nameof(connectionProvider));
            }

            _connection = new Lazy<SQLiteAsyncConnection>(() => connectionProvider.GetConnection(DatabaseFile), true);
            // RegisterMutationTableAsync reads _connection.Value before its first await, so the
            // database connection is opened during construction.
            RegisterMutationTableAsync();
        }

        /// <summary>
        /// Gets the implementation of the IMessagingService
        /// </summary>
        private IMessagingService MessagingService
        {
            get
            {
                // Optional lookup, so the service may be absent; SendObjectMutatedMessage then
                // sends nothing.
                return ServiceLocator.Default.GetOptionalService<IMessagingService>();
            }
        }

        private async Task AddMutationAsync(Mutation mutation)
        {
            await _connection.Value.CreateTableAsync<Mutation>();
            await _connection.Value.InsertAsync(mutation);

            SendObjectMutatedMessage(mutation);
        }

        public async Task AddMutationsAsync(ISupportsMutation source, int? uploadId)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            MutationFactory mutationFactory = new MutationFactory();
            // When the generated mutation is not an IMutationProvider, nothing is stored and no
            // message is sent.
            if (!(source.GenerateMutation(mutationFactory) is IMutationProvider mutationProvider))
            {
                return;
            }

            await _connection.Value.CreateTableAsync<Mutation>();
            var mutations = await mutationProvider.CreateMutationsAsync();
            // A null or empty list stores nothing and sends no message.
            if (mutations?.Count > 0)
            {
                mutations.ForEach(mut => mut.UploadId = uploadId);
                // The true argument runs the insert in one transaction; messages go out only after
                // it completes.
                await _connection.Value.InsertAllAsync(mutations, true);
                mutations.ForEach(mut => SendObjectMutatedMessage(mut));
            }
        }

        public async Task DeleteMutationsAsync(int? uploadId)
        {
            await _connection.Value.CreateTableAsync<Mutation>();

            List<Mutation> mutations = await _connection.Value.Table<Mutation>().Where(m => m.UploadId == uploadId).ToListAsync();
            foreach (Mutation mutation in mutations)
            {
                // Rows are deleted one at a time, each followed by its own message.
                await _connection.Value.DeleteAsync(mutation);
                SendObjectMutatedMessage(mutation);
            }
        }

        public async Task ClearMutationsAsync()
        {
            await _connection.Value.CreateTableAsync<Mutation>();
            // Creating first lets the drop succeed even if no table existed yet; the next
            // operation creates it again.
            await _connection.Value.DropTableAsync<Mutation>();
        }

        private async Task<IEnumerable<Mutation>> GetMutationsAsync(string classId)
        {
            await _connection.Value.CreateTableAsync<Mutation>();
            // Only rows for the given class id, ordered by Id ascending.
            return await _connection.Value.Table<Mutation>().Where(m => m.SubjectClassId == classId).OrderBy(m => m.Id).ToListAsync();
        }

        private Task<string> EncryptFieldValueAsync(object fieldValue)
        {
            if (fieldValue == null)
            {
                return null;
            }

            return EncryptionService.EncryptDataAsync(fieldValue, EncryptionKeyStorageSettings);
        }

        private Task<object> DecryptFieldValueAsync(string encryptedValue, Type targetType)
        {
            if (encryptedValue == null)
            {
                return null;
            }

            // A null targetType throws only when there is a value to decrypt; a null value returns
            // before this check.
            return EncryptionService.DecryptDataAsync(
                targetType ?? throw new ArgumentNullException(nameof(targetType)),
                encryptedValue,
                EncryptionKeyStorageSettings,
                false
            );
        }

        private void SendObjectMutatedMessage(Mutation mutation)
        {
            MessagingService?.Send(new ObjectMutatedMessage(mutation), this);
        }

        private async Task RegisterMutationTableAsync()
        {
            // The table's mapping and database path are registered with the persistency service,
            // which must implement IInternalPersistencyService.
            var mapping = await _connection.Value.GetMappingAsync<Mutation>();
            ((IInternalPersistencyService)ServiceLocator.Default.GetService<IPersistencyService>()).RegisterTable(_connection.Value.DatabasePath, mapping);
        }

        /// <summary>
        /// These explicit interface members forward to the private methods above.
        /// </summary>
        Task IInternalOfflineMutationService.AddMutationAsync(Mutation mutation)
        {
            return AddMutationAsync(mutation);
        }

        Task<IEnumerable<Mutation>> IInternalOfflineMutationService.GetMutationsAsync(string classId)
        {
            return GetMutationsAsync(classId);
        }

        Task<string> IInternalOfflineMutationService.EncryptFieldValueAsync(object fieldValue)
        {
            return EncryptFieldValueAsync(fieldValue);
        }

        Task<object> IInternalOfflineMutationService.DecryptFieldValueAsync(string encryptedValue, Type targetType)
        {
            return DecryptFieldValueAsync(encryptedValue, targetType);
        }
    }
}
