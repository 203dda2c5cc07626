/*
 * Fetches the open homecare dossier of the current patient as one object. It takes no constructor
 * arguments and passes only options to the service. It implements ISupportsCache with no declared
 * cache inputs.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.PatientRecord
{
    /// <summary>
    /// Service call definition for obtaining the open homecare dossier of the current patient.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientRecordServiceAsync), nameof(IPatientRecordServiceAsync.GetOpenHomecareDossierForPatientAsync))]
    public class GetOpenHomecareDossierForPatientServiceCallDefinition : HasObjectServiceCallDefinition<IPatientRecordServiceAsync>, ISupportsCache
    {
        /// <summary>
        /// Returns null, not an empty sequence, so consumers of Inputs must allow for null.
        /// </summary>
        public IEnumerable<CacheInput> Inputs => null;

        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Help;

        /// <inheritdoc/>
        protected override string ResultClassId => "DOSSIER_PATSDOSS";

        /// <inheritdoc/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Gives no template and no view name, only the IncludeData flag.
            var options = CreateViewOptions(context, null, null, ServiceDataOptions.IncludeData);

            // The single exchange object from the patient-record service is awaited and returned
            // as is.
            return await GetService(context).GetOpenHomecareDossierForPatientAsync(options);
        }
    }
}
