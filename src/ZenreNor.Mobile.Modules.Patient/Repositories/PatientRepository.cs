using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Patient.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ServiceLocator = ZenreNor.Mobile.Core.ServiceLocator;

namespace ZenreNor.Mobile.Modules.Patient.Repositories
{
    /// <summary>
    /// A <see cref="IPatientRepository"/> implementation to read <see cref="PatientObject"/>s from HiX.
    /// </summary>
    public class PatientRepository : Repository, IPatientRepository
    {
        /// <summary>
        /// The class ID of the Patient object used in HiX.
        /// </summary>
        public static string PatientClassId = "PATIENT_PATIENT";

        /// <summary>
        /// Evaluated at type initialization; if the resource service is not yet registered, the
        /// type fails to initialize.
        /// </summary>
        internal static string PatientsDisplayName = ServiceLocator.Default.GetService<IResourceService>().GetResource("Patient", "Patient_DisplayName");

        /// <summary>
        /// The view used to retrieve a list of patients in HiX.
        /// </summary>
        private readonly string PatientsView = string.Concat(ApplicationInfo.ApplicationViewFolder, "PatientsByNumber");
        
        /// <summary>
        /// Creates a <see cref="PatientServiceCaller"/> to retrieve a collection of <see cref="PatientObject"/> objects based on a specified patient ID.
        /// </summary>
        /// <returns>An <see cref="IServiceCaller"/> object containing a collection of <see cref="PatientObject"/> objects.</returns>
        public IServiceCaller<IEnumerable<IPatientObject>> PatientsByNumberServiceCaller(string patientId)
        {
            // Uses the default patients view and no data template, so the cache key differs from
            // calls that pass a template.
            return PatientsByNumberServiceCaller(patientId, PatientsView, null);
        }

        /// <summary>
        /// Creates a caller to retrieve a collection of <see cref="PatientObject"/> objects based on a specified patient ID, view and data template.
        /// </summary>
        /// <param name="patientId">The patient ID of the patient to query.</param>
        /// <param name="viewName">The view used to collect the basic patient information.</param>
        /// <param name="dataTemplate">The data template used to collect the detailed patient information.</param>
        /// <returns>An <see cref="IServiceCaller"/> object containing a collection of <see cref="PatientObject"/> objects.</returns>
        public IServiceCaller<IEnumerable<IPatientObject>> PatientsByNumberServiceCaller(string patientId, string viewName = null, string dataTemplate = null)
        {
            // Null view or template are passed on unchanged and become part of the cache key as
            // null values.
            PatientsByNumberServiceCallDefinition serviceCallDefinition = new PatientsByNumberServiceCallDefinition(patientId, viewName, dataTemplate);
            return Factory.CreateCollectionServiceCaller<IPatientObject, PatientObject>(serviceCallDefinition);
        }

        /// <summary>
        /// Creates service caller which indicates if patients can be search in HiX with this mobile app.
        /// </summary>
        /// <returns>A <see cref="IServiceCaller"/> object containing a flag which tells if patients can be search in HiX</returns>
        public IServiceCaller<bool> CanSearchPatientsServiceCaller()
        {
            // The result is a capability flag that callers should check before offering patient
            // search.
            CanSearchPatientServiceCallDefinition serviceCallDefinition = new CanSearchPatientServiceCallDefinition();

            return Factory.CreateServiceCaller(serviceCallDefinition);
        }

        /// <summary>
        /// Creates caller which indicates if a patient can be searched by 9-digit service number.
        /// </summary>
        /// <returns>The caller to indicate if the system can be used to search patient by 9-digit service number.</returns>
        public IServiceCaller<bool> CanSearchPatientsByServiceNumberServiceCaller()
        {
            // Callers should check this flag before calling
            // SearchPatientsByServiceNumberServiceCaller.
            CanSearchPatientByServiceNumberServiceCallDefinition serviceCallDefinition = new CanSearchPatientByServiceNumberServiceCallDefinition();

            return Factory.CreateServiceCaller(serviceCallDefinition);
        }

        /// <summary>
        /// Creates caller which can be used to search a patient with the service number.
        /// </summary>
        /// <param name="serviceNumber">The BSN used to search a patient.</param>
        /// <returns>The caller which searches for the patient.</returns>
        public IServiceCaller<HiXObjectReference> SearchPatientsByServiceNumberServiceCaller(string serviceNumber)
        {
            // Returns only a reference; fetching the patient details needs a separate call with
            // the referenced number.
            SearchPatientByServiceNumberServiceCallDefinition serviceCallDefinition = new SearchPatientByServiceNumberServiceCallDefinition(serviceNumber);

            return Factory.CreateServiceCaller(serviceCallDefinition);
        }

        /// <summary>
        /// Creates caller to check which format is used on HiX for PatientNumberType name.
        /// </summary>
        /// <returns>The caller to preform a service call.</returns>
        public IServiceCaller<bool> IsPatientNumberTypeFormatNumericServiceCaller()
        {
            // The flag decides whether patient number input is treated as numeric.
            IsPatientNumberTypeFormatNumericServiceCallDefinition serviceCallDefinition = new IsPatientNumberTypeFormatNumericServiceCallDefinition();

            return Factory.CreateServiceCaller(serviceCallDefinition);
        }
    }
}
