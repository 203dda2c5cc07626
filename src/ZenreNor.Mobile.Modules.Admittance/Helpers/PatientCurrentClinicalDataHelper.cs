using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.Helpers
{
    /// <summary>
    /// Reads the current admittance of a patient, and the surgical procedure linked to it.
    /// </summary>
    internal static class PatientCurrentClinicalDataHelper
    {
        /// <summary>
        /// Returns the reference of the patient's current admittance, or null when there is none.
        /// </summary>
        public static async Task<HiXObjectReference> GetCurrentAdmittanceReferenceForPatient(IPatientInfo patient)
        {
            return (await GetCurrentAdmittanceAsync(patient))?.ObjectId;
        }

        /// <summary>
        /// Returns the reference of the surgical procedure of the patient's current admittance, or
        /// null when there is none.
        /// </summary>
        public static async Task<HiXObjectReference> GetSurgicalProcedureReferenceFromCurrentAdmittance(IPatientInfo patient)
        {
            var admittance = await GetCurrentAdmittanceAsync(patient) as AdmittanceObject;
            return (admittance?.SurgicalProcedureFromCurrentAdmittance as IObjectModel)?.ObjectId;
        }

        /// <summary>
        /// Takes the current admittance from the patient object; a patient known only by number is
        /// looked up first.
        /// </summary>
        private static async Task<IObjectModel> GetCurrentAdmittanceAsync(IPatientInfo patient)
        {
            if (patient == null)
                return null;

            var patientObject = patient as IPatientObject;
            if (patientObject == null && !string.IsNullOrWhiteSpace(patient.PatientNumber))
            {
                var result = await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPatientRepository>()
                    .PatientsByNumberServiceCaller(patient.PatientNumber).ExecuteAsync();
                patientObject = result.Result?.FirstOrDefault();
            }

            return patientObject?.CurrentAdmittance;
        }
    }
}
