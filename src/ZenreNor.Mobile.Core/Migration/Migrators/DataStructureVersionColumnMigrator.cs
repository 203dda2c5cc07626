using System;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Migration.Migrators
{
    /// <summary>
    /// Adds the DataStructureVersion column to a <see cref="PersistedObject"/> table that was made
    /// before the column existed.
    /// </summary>
    [Obsolete("Added in 3.7 as part of DataStructureVersion migration. Can be removed in 3.9")]
    internal sealed class DataStructureVersionColumnMigrator : IDataStructureVersionColumnMigrator
    {
        /// <inheritdoc />
        public void Migrate()
        {
            var persistencyService = (IInternalPersistencyService)ServiceLocator.Default.GetService<IPersistencyService>();
            if (persistencyService.TableExists<PersistedObject>() && !persistencyService.TableContainsColumn<PersistedObject>(nameof(PersistedObject.DataStructureVersion)))
            {
                persistencyService.AddColumn<PersistedObject>(nameof(PersistedObject.DataStructureVersion));
            }
        }
    }
}
