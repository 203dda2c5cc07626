using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Repositories
{
    /// <summary>
    /// Each method hands back a service caller, not results, so nothing is fetched until the caller
    /// runs. The WithStatus variant also reports the homecare dossier's retrieval status, letting
    /// callers tell apart no limitations from a dossier that could not be read.
    /// </summary>
    public interface IDossierRepository : IRepository
    {
        /// <summary>
        /// Gets a <see cref="IServiceCaller{IAnswerSet}"/> that returns a <see cref="IAnswerSet"/> containing the patients treatment limitations.
        /// </summary>
        IServiceCaller<IAnswerSet> GetPatientTreatmentLimitationsServiceCaller();

        /// <summary>
        /// Gets a <see cref="IServiceCaller{IAnswerSet}"/> that returns a the homecare treatment limitations for a patient.
        /// </summary>
        IServiceCaller<IAnswerSet> GetHomecareTreatmentLimitationsForPatientServiceCaller();

        /// <summary>
        /// Gets a <see cref="IServiceCaller{ExchangeObjectWithStatus{HomecareTreatmentLimitationsRetrievalStatus}}"/> that
        /// returns a <see cref="ExchangeObjectWithStatus{HomecareTreatmentLimitationsRetrievalStatus}"/>
        /// containing the homecare treatment limitations for a patient and the status of the homecare dossier
        /// </summary>
        IServiceCaller<ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus>> GetHomecareTreatmentLimitationsForPatientWithStatusServiceCaller();

        /// <summary>
        /// Gets a <see cref="IServiceCaller{IObjectModel}"/> that checks whether the current dossier contains a shared homecare dossier
        /// </summary>
        IServiceCaller<IObjectModel> GetOpenHomecareDossierForPatientServiceCaller();
    }
}
