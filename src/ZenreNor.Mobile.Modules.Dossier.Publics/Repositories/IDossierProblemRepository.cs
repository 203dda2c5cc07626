/*
 * Repository contract whose single member asynchronously reports, as a boolean, whether dossier
 * history is available.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Repositories
{
    public interface IDossierProblemRepository : IRepository
    {
        Task<bool> IsDossierHistoryAvailableAsync();
    }
}
