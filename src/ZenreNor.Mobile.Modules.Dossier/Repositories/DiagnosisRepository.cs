/*
 * Builds the service caller that pages a patient's diagnoses. It first asks the version checker
 * whether the expired-filter data template exists, then passes that answer into the call
 * definition. Results are built as DiagnosisObject and handed out through IDiagnosisObject.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dossier.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions;
using ZenreNor.PlatformServices.CoreData.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
namespace ZenreNor.Mobile.Modules.Dossier.Repositories {
    internal class DiagnosisRepository : Core.Data.Repository, IDiagnosisRepository {
        /// <summary>
        /// Name of the data template checked before each diagnosis call; the yes/no answer goes to
        /// the call definition.
        /// </summary>
        internal const string ExpiredFilterDataTemplate = "DcrRegistrationTemplate2";
        internal static string DiagnosisClassId = "DOSSIER_EPDDIAG";
        /// <summary>
        /// Resolved once, when the type is first initialized, through the service locator; the
        /// resource service must be registered by then.
        /// </summary>
        internal static string DiagnosisDisplayName = ServiceLocator.Default.GetService<Core.Services.Interface.IResourceService>().GetResource("Dossier", "Diagnosis_DisplayName");

        internal DiagnosisRepository() {
        }

        async Task<IServiceCaller<IEnumerable<IDiagnosisObject>>>
        IDiagnosisRepository.PatientDiagnosisServiceCallerAsync(int? pageSize) {
            var hasExpiredFilterDataTemplate = await VersionChecker.DataTemplatesExistsAsync(ExpiredFilterDataTemplate);
            var getPatientDiagnosesServiceCallDefinition = new GetPatientDiagnosesServiceCallDefinition(hasExpiredFilterDataTemplate);
            if (pageSize.HasValue) {
                getPatientDiagnosesServiceCallDefinition.PageSize = pageSize.Value;
            }
            return Factory.CreateCollectionServiceCaller<IDiagnosisObject, DiagnosisObject>(getPatientDiagnosesServiceCallDefinition);
        }
    }
}
