/*
 * Exposes service callers for a dossier's problem lists (diagnose, relevant and other problems,
 * each keyed by sub-dossier) and for a practitioner's current active dossier. Each method wraps
 * one call definition in a caller built by the factory. Problems are built as DossierProblem, the
 * active dossier as a plain ObjectModel.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.DossierProblem;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Repositories {
    public class DossierProblemRepository : Core.Data.Repository, IDossierProblemRepository {
        private static DossierProblemRepository _instance;

        /// <summary>
        /// Resolved from the repository service on first access and then cached; the cast throws if
        /// that service returns another implementation.
        /// </summary>
        public static DossierProblemRepository Instance => _instance ?? (_instance = (DossierProblemRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IDossierProblemRepository>());

        public IServiceCaller<IEnumerable<DossierProblem>> GetDiagnoseProblemsServiceCaller(HiXObjectReference subDossierId) => Factory.CreateCollectionServiceCaller<DossierProblem>(new GetDiagnoseProblemsServiceCallDefinition(subDossierId));

        public IServiceCaller<IEnumerable<DossierProblem>> GetRelevantProblemsServiceCaller(HiXObjectReference subDossierId) => Factory.CreateCollectionServiceCaller<DossierProblem>(new GetRelevantProblemsServiceCallDefinition(subDossierId));

        public IServiceCaller<IEnumerable<DossierProblem>> GetOtherProblemsServiceCaller(HiXObjectReference subDossierId) => Factory.CreateCollectionServiceCaller<DossierProblem>(new GetOtherProblemsServiceCallDefinition(subDossierId));

        public IServiceCaller<ObjectModel> GetCurrentActiveDossierForPractitionerServiceCaller(HiXObjectReference practitionerId) => Factory.CreateObjectServiceCaller<ObjectModel>(new GetCurrentActiveDossierForPractitionerServiceCallDefinition(practitionerId));

        /// <summary>
        /// Builds a diagnose-problems caller with a null sub-dossier only to ask whether that call
        /// is available, and returns that answer as the history flag.
        /// </summary>
        public async Task<bool> IsDossierHistoryAvailableAsync() => await GetDiagnoseProblemsServiceCaller(null).IsAvailableAsync();
    }
}
