/*
 * Validates measurement values against a combined template and returns the per-parameter results.
 * It passes the template id, the posted values, the context id and the ignore-warnings flag, all
 * kept by the validation base, to the measurements service.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.ValidateMeasurementByCombinedTemplateAsync))]
    internal class ValidateMeasurementCombinedServiceCallDefinition : BaseValidateMeasurementServiceCallDefinition, IPerformLiveCallDuringOfflineMode
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.MetadataDependant;

        public ValidateMeasurementCombinedServiceCallDefinition(HiXObjectReference templateId, List<PostParameterValue> values, HiXObjectReference contextId, bool ignoreWarnings)
            : base(templateId, values, contextId, ignoreWarnings)
        { }

        protected override async Task<List<MeasurementParameterValidationResult>> ExecuteCallAsync(ServiceCallContext context)
        {
            // Awaiting here only unwraps the service task, and the result list is returned exactly
            // as the service gives it.
            return await GetService(context).ValidateMeasurementByCombinedTemplateAsync(_templateId, _values, _contextId, _ignoreWarnings);
        }
    }
}
