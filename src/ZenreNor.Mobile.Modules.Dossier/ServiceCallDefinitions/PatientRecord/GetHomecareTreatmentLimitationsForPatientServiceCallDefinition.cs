/*
 * Fetches the homecare treatment limitations for the patient in context as a single object. It
 * passes no patient reference, only view options. It also implements ISupportsCache, but declares
 * no cache inputs. The options name the "AnswerSetResult" template and the answer-set result view.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.PatientRecord
{
    /// <summary>
    /// Service call definition for obtaining the homecare treatment limitations for the patient in context.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientRecordServiceAsync), nameof(IPatientRecordServiceAsync.GetHomecareTreatmentLimitationsForPatientAsync))]
    internal class GetHomecareTreatmentLimitationsForPatientServiceCallDefinition : HasObjectServiceCallDefinition<IPatientRecordServiceAsync>, ISupportsCache
    {
        /// <summary>
        /// Returns null rather than an empty sequence, so any code reading Inputs must handle null.
        /// </summary>
        public IEnumerable<CacheInput> Inputs => null;

        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Help;

        /// <inheritdoc/>
        protected override string ResultClassId => "VRLIJST_LSTOPSLG";

        /// <inheritdoc/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Unlike the other single-object definitions here, this one names both a template and
            // a view, AnswerSetResultView.
            var options = CreateViewOptions(context, "AnswerSetResult", Views.AnswerSetResultView, ServiceDataOptions.IncludeData);

            // Takes only the options. The patient comes from the service side, not from this
            // definition.
            return await GetService(context).GetHomecareTreatmentLimitationsForPatientAsync(options);
        }
    }
}
