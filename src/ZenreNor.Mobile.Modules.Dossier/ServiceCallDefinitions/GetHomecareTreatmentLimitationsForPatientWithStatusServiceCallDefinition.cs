/*
 * Retrieves homecare treatment limitations from the PatientRecord service as an object paired with
 * a HomecareTreatmentLimitationsRetrievalStatus, so callers get both the data and a retrieval
 * status in one result. It derives from the generic HasServiceCallDefinition with that wrapped
 * result type rather than from an object or collection base, and it carries the
 * IPerformLiveCallDuringOfflineMode marker. No ids are stored, so the service is called with view
 * options alone.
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
    /// Definition for the 'GetHomecareTreatmentLimitationsForPatientWithStatusAsync' service method in the PatientRecord service.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientRecordServiceAsync), "GetHomecareTreatmentLimitationsForPatientWithStatusAsync")]
    internal class GetHomecareTreatmentLimitationsForPatientWithStatusServiceCallDefinition : HasServiceCallDefinition<IPatientRecordServiceAsync, ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus>>, IPerformLiveCallDuringOfflineMode
    {
        /// <inheritdoc cref="ServiceCallDefinition2.ResultClassId"/>
        protected override string ResultClassId { get; } = "VRLIJST_LSTOPSLG";

        /// <inheritdoc cref="ServiceCallDefinition2.Level"/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Dynamic;

        /// <inheritdoc cref="HasObjectServiceCallDefinition2&lt;TService&gt;.ExecuteCallAsync"/>
        protected override async Task<ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            // Only the data options are given; no data template or view name is passed to
            // CreateViewOptions.
            var viewOptions = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.ProcessResults);
            return await GetService(context).GetHomecareTreatmentLimitationsForPatientWithStatusAsync(viewOptions);
        }
    }
}
