/*
 * Pairs a migration delegate with its options and id, and records the migration's status in one
 * dictionary shared by all migrations, kept in app-scoped secure storage under one fixed key.
 * Status writes are chained on a static task, so each read-modify-write of that dictionary ends
 * before the next begins. The entry key is Id plus, depending on MigrationType, an environment or
 * user prefix, so the same migration keeps a separate status per environment or per user.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Migration
{
    /// <inheritdoc cref="IMigration"/>
    public class Migration
    {
        /// <summary>
        /// Resolved once when the instance is built, so ISecureStorageService must be registered in
        /// ServiceLocator before any Migration is constructed.
        /// </summary>
        private readonly ISecureStorageService _secureStorageService = ServiceLocator.Default.GetService<ISecureStorageService>();

        private static readonly object SaveLock = new object();
        /// <summary>
        /// Static because every instance writes the same stored dictionary; it starts completed so
        /// the first read or save does not wait.
        /// </summary>
        private static Task _pendingSave = Task.CompletedTask;

        /// <inheritdoc cref="IMigration.Migrator"/>
        public Func<Task> Migrator { get; } = () => Task.CompletedTask;

        /// <inheritdoc cref="IMigration.MigrationOptions"/>
        public MigrationOptions MigrationOptions { get; } = new EmptyMigrationOptions();

        /// <inheritdoc cref="IMigration.Id"/>
        public string Id { get; } = string.Empty;

        /// <inheritdoc cref="IMigration.Migration"/>
        public Migration(Func<Task> migrator, MigrationOptions migrationOptions, string id)
        {
            Migrator = migrator;
            MigrationOptions = migrationOptions;
            Id = id;
        }

        /// <inheritdoc cref="IMigration.GetStatusAsync"/>
        public async Task<MigrationStatus> GetStatusAsync()
        {
            // The lock only guards the handoff of the chain and the await happens outside it,
            // since C# forbids await inside a lock; saves queued after this snapshot are not
            // waited for.
            Task pendingSave;
            lock (SaveLock)
            {
                pendingSave = _pendingSave;
            }
            await pendingSave;
            // With no stored dictionary an empty one is used, so the lookup falls through to
            // NotInitiated.
            var dictionary = await _secureStorageService.GetItemAsync<MigrationStatusDictionary>("MigrationStatusStorageKey", StorageScope.CreateForApp()) ?? new MigrationStatusDictionary();
            if (dictionary.Value.TryGetValue(GetStatusDictionaryKey(), out var status))
            {
                return status;
            }

            return MigrationStatus.NotInitiated;
        }

        /// <inheritdoc cref="IMigration.SetStatus"/>
        public void SetStatus(MigrationStatus migrationStatus)
        {
            var resourceService = ServiceLocator.Default.GetService<IResourceService>();
            var logService = ServiceLocator.Default.GetService<ILogService>();

            logService.LogNotice(string.Format(resourceService.GetResource("Migration", "MigrationStatusChanged"), Id, migrationStatus));

            // This is not awaited. Saves run one after another, errors are logged, and
            // GetStatusAsync waits for pending saves before reading.
            lock (SaveLock)
            {
                // Reading and replacing _pendingSave in one locked step keeps two concurrent
                // callers from chaining onto the same earlier save and running side by side.
                _pendingSave = PersistAfterAsync(_pendingSave, migrationStatus, logService);
            }
        }

        private async Task PersistAfterAsync(Task previousSave, MigrationStatus migrationStatus, ILogService logService)
        {
            // Awaited outside the try so this save starts only after the earlier one; otherwise
            // two saves could read the same old dictionary and the later write would drop the
            // other's entry.
            await previousSave;
            try
            {
                await PersistMigrationStatusAsync(migrationStatus);
            }
            catch (Exception ex)
            {
                logService.LogNotice($"Migration {Id} status {migrationStatus} was not saved: {ex}");
            }
        }

        /// <summary>
        /// Read, change, write of the shared dictionary. Calls are run one after another
        /// through _pendingSave so they do not overwrite each other's entries.
        /// </summary>
        private async Task PersistMigrationStatusAsync(MigrationStatus migrationStatus)
        {
            // The dictionary is read again on every save, so entries written by other Migration
            // instances are kept.
            var dictionary = await _secureStorageService.GetItemAsync<MigrationStatusDictionary>("MigrationStatusStorageKey", StorageScope.CreateForApp()) ?? new MigrationStatusDictionary();

            dictionary.Value[GetStatusDictionaryKey()] = migrationStatus;

            await _secureStorageService.SaveItemAsync("MigrationStatusStorageKey", dictionary, StorageScope.CreateForApp());
        }

        /// <summary>
        /// Example: Id "M1" with UserIndependent or Empty gives "Migration_M1"; with
        /// EnvironmentDependent or UserDependent the current environment or user prefix is
        /// appended, so after a user change the lookup misses and reports NotInitiated.
        /// </summary>
        private string GetStatusDictionaryKey()
        {
            var stringBuilder = new StringBuilder("Migration_" + Id);

            switch (MigrationOptions.MigrationType)
            {
                case MigrationType.EnvironmentDependent:
                    stringBuilder.Append(StorageScope.CreateForEnvironment().GetEnvironmentStoragePrefix());
                    return stringBuilder.ToString();
                case MigrationType.UserDependent:
                    stringBuilder.Append(StorageScope.CreateForUser().GetUserStoragePrefix());
                    return stringBuilder.ToString();
                case MigrationType.Empty:
                case MigrationType.UserIndependent:
                    return stringBuilder.ToString();
                // Inside a save this exception is caught and logged, but GetStatusAsync passes it
                // to its caller.
                default:
                    throw new NotSupportedException($"MigrationType {MigrationOptions.MigrationType} is not supported");
            }
        }
    }
}
