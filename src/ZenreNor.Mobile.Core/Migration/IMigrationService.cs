using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Migration
{
    /// <summary>
    /// Interface for the migration service.
    /// </summary>
    public interface IMigrationService
    {
        /// <summary>
        /// Registers the migrator.
        /// </summary>
        /// <param name="migrator">The migrator.</param>
        /// <param name="migrationOptions">The migration options.</param>
        /// <param name="id">A unique id for the migrator. It is best used while the package name and version number.</param>
        void RegisterMigrator(Func<Task> migrator, MigrationOptions migrationOptions, string id);

        /// <summary>
        /// Performs the registered migrations that are marked as user dependent and as environment dependent.
        /// </summary>
        Task MigrateUserIndependentAsync();

        /// <summary>
        /// Performs the registered migrations that are marked as user dependent.
        /// </summary>
        Task MigrateUserDependentAsync();
    }
}
