using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models.Enums;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Repositories
{
    public interface IWorkspaceRepository: IRepository
    {
        /// <summary>
        /// Inspecteert of de GetWorkspacePatients callstructuur beschikbaar is
        /// </summary>
        Task<bool> IsGetWorkspacePatientsServiceCallerAvailable();
    }
}
