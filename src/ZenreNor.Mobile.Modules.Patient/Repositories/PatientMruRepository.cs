using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Patient.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions;
using ServiceLocator = ZenreNor.Mobile.Core.ServiceLocator;

namespace ZenreNor.Mobile.Modules.Patient.Repositories
{
    /// <summary>
    /// A <see cref="IPatientMruRepository"/> implementation to read recent <see cref="PatientObject"/>s from the MRU view.
    /// </summary>
    public class PatientMruRepository : Repository, IPatientMruRepository
    {
        /// <summary>
        /// The display name for selecting a patient from the recent patients.
        /// </summary>
        public static string PatientsDisplayName = ServiceLocator.Default.GetService<IResourceService>().GetResource("Patient", "PatientMru_DisplayName");

        /// <summary>
        /// Creates a caller which retrieves a list of <see cref="PatientMruObject"/>s.
        /// </summary>
        /// <returns>An <see cref="IServiceCaller"/> object.</returns>
        IServiceCaller<IEnumerable<IPatientInfo>> IPatientMruRepository.PatientsByMruServiceCaller()
        {
            // Each call creates a fresh definition, so nothing is carried between successive MRU
            // requests.
            GetRecentPatientsServiceCallDefinition serviceCallDefinition = new GetRecentPatientsServiceCallDefinition();
            return Factory.CreateCollectionServiceCaller<IPatientInfo, PatientMruObject>(serviceCallDefinition);
        }
    }
}
