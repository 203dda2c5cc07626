/*
 * Loads the current patient's photo by requesting the patient through a dedicated view with binary
 * data included. The patient comes from the call context, not the constructor, so one instance
 * serves whichever patient the context names.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Patient.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    internal sealed class GetPatientPhotoByViewServiceCallDefinition : HasServiceCallDefinition<IPatientServiceAsync, ExchangeObject>, ISupportsCache
    {
        public GetPatientPhotoByViewServiceCallDefinition()
        {

        }

        protected override string ResultClassId => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;

        IEnumerable<CacheInput> ISupportsCache.Inputs => null;

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The patient id is read from the context at execution time, so it must be set when
            // the call runs.
            var patientReference = new HiXObjectReference("PATIENT_PATIENT", context.PatientId);

            // The view folder and "PatientPhoto" are joined by plain concatenation; no separator
            // is added.
            var viewOptions = CreateViewOptions(context, null, ApplicationInfo.ApplicationViewFolder + "PatientPhoto", ServiceDataOptions.BinaryData);

            return GetService(context).GetPatientAsync(patientReference, viewOptions);
        }
    }
}
