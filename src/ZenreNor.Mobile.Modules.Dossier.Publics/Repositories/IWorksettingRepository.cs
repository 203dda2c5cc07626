using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Repositories
{
    /// <summary>
    /// The worksetting: the generic dossiers of the patient in the call context.
    /// </summary>
    public interface IWorksettingRepository : IRepository
    {
        /// <summary>
        /// Gets a caller that returns the generic dossier of the patient in the call context.
        /// </summary>
        IServiceCaller<IObjectModel> GetGenericDossierServiceCaller();

        /// <summary>
        /// Gets a caller that returns the patient's generic dossiers.
        /// </summary>
        IServiceCaller<IEnumerable<IObjectModel>> GetGenericDossiersServiceCaller();
    }
}
