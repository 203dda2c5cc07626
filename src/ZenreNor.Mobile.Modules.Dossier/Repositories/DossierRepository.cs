/*
 * Hands out service callers for patient record data: treatment limitations (plain and homecare),
 * the single active patient record, and the open homecare dossier. The two treatment-limitation
 * callers convert each returned exchange object with ObjectModel.For and cast it to IAnswerSet.
 * The status-bearing callers return the raw ExchangeObjectWithStatus, so the retrieval status
 * stays readable by the consumer. None of the methods take parameters.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.PatientRecord;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Repositories {
    public class DossierRepository : Core.Data.Repository, IDossierRepository {
        private static DossierRepository _instance;

        /// <summary>
        /// Cached after the first lookup; the cast requires the repository service to return a
        /// DossierRepository.
        /// </summary>
        public static DossierRepository Instance => _instance ?? (_instance = (DossierRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IDossierRepository>());

        /// <summary>
        /// The as-cast yields null when the model built by ObjectModel.For does not implement
        /// IAnswerSet.
        /// </summary>
        public IServiceCaller<DDR.Publics.Models.IAnswerSet> GetPatientTreatmentLimitationsServiceCaller() => Factory.CreateObjectServiceCaller<DDR.Publics.Models.IAnswerSet>(new GetPatientTreatmentLimitationsServiceCallDefinition(), o => ObjectModel.For(o) as DDR.Publics.Models.IAnswerSet);

        public IServiceCaller<DDR.Publics.Models.IAnswerSet> GetHomecareTreatmentLimitationsForPatientServiceCaller() => Factory.CreateObjectServiceCaller<DDR.Publics.Models.IAnswerSet>(new GetHomecareTreatmentLimitationsForPatientServiceCallDefinition(), o => ObjectModel.For(o) as DDR.Publics.Models.IAnswerSet);

        public IServiceCaller<ExchangeObjectWithStatus<PatientRecordRetrievalStatus>> GetSingleActivePatientRecordServiceCaller() => Factory.CreateServiceCaller<ExchangeObjectWithStatus<PatientRecordRetrievalStatus>>(new GetSingleActivePatientRecordServiceCallDefinition());

        /// <summary>
        /// Builds an ObjectModel and exposes it as IObjectModel, instead of converting through
        /// ObjectModel.For like the answer-set callers.
        /// </summary>
        public IServiceCaller<IObjectModel> GetOpenHomecareDossierForPatientServiceCaller() => Factory.CreateObjectServiceCaller<IObjectModel, ObjectModel>(new GetOpenHomecareDossierForPatientServiceCallDefinition());

        public IServiceCaller<ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus>> GetHomecareTreatmentLimitationsForPatientWithStatusServiceCaller() => Factory.CreateServiceCaller<ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus>>(new GetHomecareTreatmentLimitationsForPatientWithStatusServiceCallDefinition());
    }
}
