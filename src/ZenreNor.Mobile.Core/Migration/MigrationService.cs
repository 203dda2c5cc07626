using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Migration
{
    /// <summary>
    /// Keeps the registered migrations in registration order and runs those of a pass one after the
    /// other, skipping the ones already completed.
    /// </summary>
    internal sealed class MigrationService : IMigrationService
    {
        private readonly List<Migration> _migrations = new List<Migration>();

        /// <inheritdoc/>
        public void RegisterMigrator(Func<Task> migrator, MigrationOptions migrationOptions, string id)
        {
            _migrations.Add(new Migration(migrator, migrationOptions, id));
        }

        /// <inheritdoc/>
        public Task MigrateUserIndependentAsync()
        {
            return MigrateAsync(MigrationType.UserIndependent, MigrationType.EnvironmentDependent);
        }

        /// <inheritdoc/>
        public Task MigrateUserDependentAsync()
        {
            return MigrateAsync(MigrationType.UserDependent);
        }

        /// <summary>
        /// Runs the migrations of the given types in registration order. A failed migration that is
        /// not marked <see cref="MigrationCriticalityLevel.NonCritical"/> stops the run with a
        /// <see cref="MigrationFailedException"/> carrying its failure message.
        /// </summary>
        private async Task MigrateAsync(params MigrationType[] migrationTypes)
        {
            var logService = ServiceLocator.Default.GetService<ILogService>();

            foreach (var migration in _migrations.Where(m => migrationTypes.Contains(m.MigrationOptions.MigrationType)).ToList())
            {
                if (await migration.GetStatusAsync() == MigrationStatus.Completed)
                {
                    continue;
                }

                if (!migration.MigrationOptions.SkipInitiatedStatus)
                {
                    migration.SetStatus(MigrationStatus.Initiated);
                }

                try
                {
                    await migration.Migrator();
                }
                catch (Exception exception)
                {
                    migration.SetStatus(MigrationStatus.Failed);
                    logService.LogException(exception, migration.MigrationOptions.FailureMessage);

                    if (migration.MigrationOptions.CriticalityLevel != MigrationCriticalityLevel.NonCritical)
                    {
                        throw new MigrationFailedException(migration.MigrationOptions.FailureMessage, exception);
                    }

                    continue;
                }

                migration.SetStatus(MigrationStatus.Completed);
            }
        }
    }
}
