using System;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dossier.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Models.DossierHistory
{
    public sealed class GenericDossierRetriever
    {
        /// <summary>
        /// Lazy creation is thread-safe by default, so concurrent first calls share one instance.
        /// </summary>
        private static readonly Lazy<GenericDossierRetriever> lazy = new Lazy<GenericDossierRetriever>(() => new GenericDossierRetriever());

        // The dossier that is cached.
        private IObjectModel _genericDossier;
        
        // This reference is the Care provider reference
        private HiXObjectReference _practitionerId;
        
        // ApplicationServices.Instance.CurrentPatientId. This reference is of nameTag: "PATIENT_PATIENT" with the id as the CurrentPatientId.
        private HiXObjectReference _currentPatientId;
        
        private SemaphoreSlim SemaphoreSlim { get; } = new SemaphoreSlim(1);

        public static GenericDossierRetriever Instance => lazy.Value;

        private GenericDossierRetriever() {}
        
        /// <summary>
        /// Returns the current Generic Dossier of a patient.
        /// </summary>
        /// <returns>The generic dossier, or null.</returns>
        public async Task<IObjectModel> GetGenericDossierAsync(HiXObjectReference practitionerId)
        {
            // The patient id is read before waiting on the lock, so it reflects the selection at
            // call time.
            HiXObjectReference currentPatientId = new HiXObjectReference("PATIENT_PATIENT", ApplicationServices.Instance.CurrentPatientId);
            
            IObjectModel genericDossier;
            await SemaphoreSlim.WaitAsync();
            try
            {
                // Only a non-null dossier for the same clinician and patient is reused, so a null
                // result is fetched again on every call. The null check runs first, so the unset
                // patient reference is never compared.
                if (_genericDossier != null && practitionerId.Equals(_practitionerId) && _currentPatientId.Equals(currentPatientId))
                    return _genericDossier;

                // Both references are stored before fetching, because the fetch reads
                // _practitionerId.
                _currentPatientId = currentPatientId;
                _practitionerId = practitionerId;

                genericDossier = _genericDossier = await RetrieveGenericDossierAsync();
            }
            finally
            {
                SemaphoreSlim.Release();
            }
            
            return genericDossier;
        }

        /// <summary>
        /// Retrieves the generic dossier.
        /// </summary>
        /// <returns>The found generic dossier, or null.</returns>
        private async Task<IObjectModel> RetrieveGenericDossierAsync()
        {
            _genericDossier = null;
            ObjectModel genericDossier =
                (await DossierProblemRepository.Instance.GetCurrentActiveDossierForPractitionerServiceCaller(_practitionerId).ExecuteAsync()).Result;
            if (genericDossier != null)
            {
                return genericDossier;
            }
            
            return null;
        }
    }
}
