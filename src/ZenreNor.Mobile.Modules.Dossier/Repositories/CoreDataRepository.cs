/*
 * Hands out service callers for core data by wrapping a call definition in a caller built by the
 * inherited Factory. The two collection callers map each row to CoreDataRow and expose it as
 * ICoreDataRow, while the group caller yields one CoreDataGroup object. Instance asks the
 * repository service registered with ServiceLocator for the ICoreDataRepository entry and casts
 * it. If that entry is some other type, the cast throws InvalidCastException.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Dossier.Repositories
{
    /// <summary>
    /// The data access layer for the core data.
    /// </summary>
    public class CoreDataRepository : Repository, ICoreDataRepository
    {
        /// <inheritdoc />
        public static CoreDataRepository Instance => (CoreDataRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<ICoreDataRepository>();

        /// <inheritdoc />
        public IServiceCaller<IEnumerable<ICoreDataRow>> PatientContextServiceCaller()
        {
            // No arguments are needed because this call definition takes none. A new caller is
            // built on each call.
            return Factory.CreateCollectionServiceCaller<ICoreDataRow, CoreDataRow>(
                   new GetPatientContextServiceCallDefinition());
        }

        /// <inheritdoc />
        public IServiceCaller<IEnumerable<ICoreDataRow>> GetCoreDataForPatientServiceCaller(HiXObjectReference coreDataGroupId, HiXObjectReference mainObjectId)
        {
            // Both references go into the definition unchanged, and the caller fetches rows for
            // that group and main object.
            return Factory.CreateCollectionServiceCaller<ICoreDataRow, CoreDataRow>(
                new GetCoreDataForObjectServiceCallDefinition(coreDataGroupId, mainObjectId));
        }

        /// <inheritdoc />
        public IServiceCaller<CoreDataGroup> GetCoreDataGroupServiceCaller(HiXObjectReference coreDataGroupId)
        {
            // This is a single-object caller typed directly as CoreDataGroup, with no
            // interface-to-row mapping as in the collection callers.
            return Factory.CreateObjectServiceCaller<CoreDataGroup>(
                new GetCoreDataGroupServiceCallDefinition(coreDataGroupId));
        }
    }
}
