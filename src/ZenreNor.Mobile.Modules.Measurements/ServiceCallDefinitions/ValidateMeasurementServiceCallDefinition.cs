/*
 * Validates posted measurement values against a single template. The arguments go unchanged to the
 * validation base, and at run time they are sent to the measurements service, whose per-parameter
 * results are returned as given.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Differs from the combined-template call only in the service method named here and called
    /// below. Both classes are marked with IPerformLiveCallDuringOfflineMode.
    /// </summary>
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.ValidateMeasurementAsync))]
    internal class ValidateMeasurementServiceCallDefinition : BaseValidateMeasurementServiceCallDefinition, IPerformLiveCallDuringOfflineMode
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.MetadataDependant;

        public ValidateMeasurementServiceCallDefinition(HiXObjectReference templateId, List<PostParameterValue> values, HiXObjectReference contextId, bool ignoreWarnings)
            : base(templateId, values, contextId, ignoreWarnings)
        { }

        protected override async Task<List<MeasurementParameterValidationResult>> ExecuteCallAsync(ServiceCallContext context)
        {
            return await GetService(context).ValidateMeasurementAsync(_templateId, _values, _contextId, _ignoreWarnings);
        }
    }
}
