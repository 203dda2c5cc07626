using System;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Repositories;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Dossier.Controllers {
    /// <summary>
    ///     The Workset controller handles all actions associated with the Dossier worksetting.
    /// </summary>
    public class WorksettingController : ActionController {
        #region Internal logic

        /// <summary>
        /// Resolved on every access, so the lookup always goes through the current default service
        /// locator.
        /// </summary>
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        #endregion

        /// <summary>
        ///     Get a patient subdossier from the active session information. If there is a single active patient record, then it
        ///     is returned, otherwise nothing is returned.
        /// </summary>
        /// <returns>The patient subdossier.</returns>
        public async Task<ActionResult<IPatientSubDossierResult>> GetSingleActivePatientSubDossier()
        {
            // Starts empty so the null check below sends non-home-care editions straight to the
            // single-active-record lookup.
            var patientSubDossierResult = (IPatientSubDossierResult)new PatientSubDossierResult();

            // Try to retrieve the patientrecord if the application is HiXHomecare!
            if (ApplicationInfo.ApplicationId.Contains("HiXHomecare"))
            {
                // Availability is checked first; when unavailable, the home-care path is skipped
                // and the fallback below decides the outcome.
                if (await DossierRepository.Instance.GetOpenHomecareDossierForPatientServiceCaller().IsAvailableAsync())
                {
                    patientSubDossierResult = await GetOpenHomecareDossierAsync();
                }
            }

            // If there is nothing retrieved yet, try to get the patient record.
            if (null == patientSubDossierResult.PatientSubDossier)
            {
                // Replaces the whole result, so only the fallback's error message, if any, reaches
                // the caller.
                patientSubDossierResult = await GetSingleActivePatientRecordAsync();
            }

            return
                new ActionResult<IPatientSubDossierResult>(
                    patientSubDossierResult);
        }

        #region Internal logic

        /// <summary>
        ///     Get a patient subdossier from the active session information. If there is a single active patient record, then it
        ///     is returned, otherwise nothing is returned.
        /// </summary>
        /// <returns>The patient subdossier.</returns>
        private async Task<IPatientSubDossierResult> GetSingleActivePatientRecordAsync() {
            var patientSubdossierResult = new PatientSubDossierResult();
            var serviceCaller = DossierRepository.Instance.GetSingleActivePatientRecordServiceCaller();
            // When the service is unavailable, the result carries an error message and no
            // subdossier instead of throwing.
            if (await serviceCaller.IsAvailableAsync()) {
                var result = await serviceCaller.ExecuteAsync();
                patientSubdossierResult.SetPatientSubDossier(result);
            } else {
                patientSubdossierResult.ErrorMessage = ResourceService.GetResource("Dossier",
                                                                          "CouldNotRetrievePatientRecord");
            }
            return patientSubdossierResult;
        }

        /// <summary>
        /// Sets no error message, so an empty result here always leads to the single-active-record
        /// fallback.
        /// </summary>
        private async Task<PatientSubDossierResult> GetOpenHomecareDossierAsync()
        {
            var result = await DossierRepository.Instance.GetOpenHomecareDossierForPatientServiceCaller().ExecuteAsync();

            return new PatientSubDossierResult
            {
                PatientSubDossier = result.Result
            };
        }

        #endregion
    }
}
