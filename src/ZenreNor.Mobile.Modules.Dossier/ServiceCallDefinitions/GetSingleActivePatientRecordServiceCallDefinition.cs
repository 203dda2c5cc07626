/*
 * Asks the PatientRecord service for a single active patient record and returns it wrapped with a
 * PatientRecordRetrievalStatus, so callers can read both the object and a status. Like the
 * homecare limitations definition, it derives directly from HasServiceCallDefinition with that
 * wrapped type. It also carries the IPerformLiveCallDuringOfflineMode marker and takes no
 * arguments.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions
{
    /// <summary>
    /// Definition for the 'GetSingleActivePatientRecordAsync' service method in the PatientRecord service.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientRecordServiceAsync), "GetSingleActivePatientRecordAsync")]
    internal class GetSingleActivePatientRecordServiceCallDefinition : HasServiceCallDefinition<IPatientRecordServiceAsync, ExchangeObjectWithStatus<PatientRecordRetrievalStatus>>, IPerformLiveCallDuringOfflineMode
    {
        /// <inheritdoc cref="ServiceCallDefinition2.ResultClassId"/>
        protected override string ResultClassId { get; } = "DOSSIER_PATSDOSS";

        /// <inheritdoc cref="ServiceCallDefinition2.Level"/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Dynamic;

        /// <inheritdoc cref="HasObjectServiceCallDefinition2&lt;TService&gt;.ExecuteCallAsync"/>
        protected override async Task<ExchangeObjectWithStatus<PatientRecordRetrievalStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            // Only the data options are set; no template or view name is passed, and no id goes
            // with the call.
            var viewOptions = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.ProcessResults);
            return await GetService(context).GetSingleActivePatientRecordAsync(viewOptions);
        }
    }
}
