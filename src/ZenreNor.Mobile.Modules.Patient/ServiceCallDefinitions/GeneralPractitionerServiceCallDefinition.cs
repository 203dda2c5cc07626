/*
 * Fetches the current patient's general practitioner for homecare from the patient record service
 * as a single exchange object. The request uses a fixed view under the application view folder and
 * asks for data only. The definition is patient level, so it is tied to a patient context. It also
 * takes part in caching but supplies no cache inputs of its own.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Patient.Contracts;

namespace ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions {
    [RequiresHasOperation(typeof(IPatientRecordServiceAsync), nameof(IPatientRecordServiceAsync.GetGeneralPractitionerForHomecareAsync))]
    class GeneralPractitionerServiceCallDefinition : HasObjectServiceCallDefinition<IPatientRecordServiceAsync>, ISupportsCache
    {
        static readonly string GeneralPractitionerView = ApplicationInfo.ApplicationViewFolder + "GeneralPractitioner";
        protected override string ResultClassId { get; } = "DOSSIER_PATSDOSS";
        /// <summary>
        /// The interface member is implemented explicitly, so it is reachable only through
        /// ISupportsCache. It returns null.
        /// </summary>
        IEnumerable<CacheInput> ISupportsCache.Inputs => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context) {
            // No data template is passed, only the view path.
            var viewOptions = CreateViewOptions(context, null, GeneralPractitionerView, ServiceDataOptions.Data);
            return await GetService(context).GetGeneralPractitionerForHomecareAsync(viewOptions);
        }
    }
}
