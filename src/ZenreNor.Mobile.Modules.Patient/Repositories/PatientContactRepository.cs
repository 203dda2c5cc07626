using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Patient.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using ServiceLocator = ZenreNor.Mobile.Core.ServiceLocator;

namespace ZenreNor.Mobile.Modules.Patient.Repositories
{
    /// <summary>
    /// A <see cref="IPatientContactRepository"/> implementation to read patient contacts from HiX.
    /// </summary>
    public class PatientContactRepository : Repository, IPatientContactRepository
    {
        /// <summary>
        /// The class ID of the patient contact object used in HiX.
        /// </summary>
        public static string PatientClassId = "PATIENT_OBJREL";

        /// <summary>
        /// Resolved once at type initialization through the service locator; the resource service
        /// must be registered before this class is first touched.
        /// </summary>
        internal static string PatientContactsDisplayName = ServiceLocator.Default.GetService<IResourceService>().GetResource("Patient", "Patient_DisplayName");

        /// <summary>
        /// Creates a caller that retrieves a list of <see cref="PatientContactObject"/>s.
        /// </summary>
        /// <returns>An <see cref="IServiceCaller"/> object.</returns>
        public IServiceCaller<IEnumerable<IPatientContact>> PatientContactInfoByNumberServiceCaller()
        {
            // No patient number is passed here despite the method name; the patient comes from the
            // service call context.
            PatientContactServiceCallDefinition serviceCallDefinition = new PatientContactServiceCallDefinition();

            return
                Factory.CreateCollectionServiceCaller<IPatientContact, PatientContactObject>(serviceCallDefinition);
        }
    }
}
