using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Patient.Repositories;
using ZenreNor.PlatformServices.Patient.Contracts;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions
{
    /// <summary>
    /// A <see cref="ServiceCallDefinition"/> for specifying an action on querying a specified patient by number.
    /// </summary>
    internal class PatientsByNumberServiceCallDefinition : HasCollectionServiceCallDefinition<IPatientServiceAsync>, ISupportsCache, IPerformLiveCallDuringOfflineMode
    {
        /// <inheritdoc />
        protected override string ResultClassId { get; } = PatientRepository.PatientClassId;

        /// <summary>
        /// The view and data template are fixed at construction and also feed the cache key, so
        /// they must not change afterwards.
        /// </summary>
        private readonly string _patientsView;
        private readonly string _dataTemplate;

        private string _patientId;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientsByNumberServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="patientId">The patient ID of the patient to query</param>
        /// <param name="patientsView">The view which is being used to collect the basic patient information.</param>
        /// <param name="dataTemplate">The data template which is being used to collect the intended detailed patient information.</param>
        public PatientsByNumberServiceCallDefinition(string patientId, string patientsView, string dataTemplate)
        {
            _patientId = patientId;
            _dataTemplate = dataTemplate;
            _patientsView = patientsView;
        }

        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Network;

        /// <summary>
        /// The cache inputs: the patient number used to query the patient, the view and the data template.
        /// </summary>
        IEnumerable<CacheInput> ISupportsCache.Inputs
        {
            // Each input contributes to the cache key; two calls share a cached result only when
            // patient number, view and data template all match, including null values.
            get
            {
                yield return CacheInput.For("patientId", _patientId);
                yield return CacheInput.For("patientsView", _patientsView);
                yield return CacheInput.For("dataTemplate", _dataTemplate);
            }
        }

        /// <summary>
        /// Retrieves the patient with the patient number, using the view and the dataTemplate which is
        /// used to specify the detailed patient information.
        /// </summary>
        /// <returns>A collection holding the patient, or an empty collection when no patient was found.</returns>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The patient number is wrapped as a reference of the patient class, so it must be a
            // patient number and not a service number.
            HiXObjectReference patientId = new HiXObjectReference(PatientRepository.PatientClassId, _patientId);

            ServiceViewOptions patientsOptions =
                CreateViewOptions(context, _dataTemplate, _patientsView, ServiceDataOptions.IncludeDescription);

            var patientCollection = new ExchangeCollection(PatientRepository.PatientClassId);

            var patient = await GetService(context).GetPatientAsync(patientId, patientsOptions);
            // A missing patient or one with a void object id yields an empty collection rather
            // than a null result, so callers can test for zero items.
            if (patient != null && !patient.ObjectId.IsVoid)
            {
                patientCollection.Add(patient);
            }

            return patientCollection;
        }
    }
}
