using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Migration.Migrators
{
    /// <summary>
    /// Interface for the secure storage entry set migrator.
    /// </summary>
    /// <remarks>
    /// Added in <b>version 3.7</b> as part of the DataStructureVersion column. Can be removed in version 3.9
    /// </remarks>
    [Obsolete("Added in 3.7 as part of DataStructureVersion migration. Can be removed in 3.9")]
    public interface ISecureStorageEntrySetMigrator
    {
        /// <summary>
        /// Executes migration for user independent tables.
        /// </summary>
        Task MigrateAsync();
    }
}
