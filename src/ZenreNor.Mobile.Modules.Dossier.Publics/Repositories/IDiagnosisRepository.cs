/*
 * Repository contract that asynchronously builds a service caller returning diagnosis objects,
 * taking an optional page size that defaults to null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Repositories
{
    public interface IDiagnosisRepository : IRepository
    {
        Task<IServiceCaller<IEnumerable<IDiagnosisObject>>> PatientDiagnosisServiceCallerAsync(
            int? pageSize = null);
    }
}
