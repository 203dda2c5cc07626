/*
 * Sends a numeric value for one measurement parameter to the editable-measurement service and
 * returns the parameter values it sends back. The shared update base keeps the arguments, which
 * are read back when the call runs.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Measurements.Publics.HasOptions;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions.EditableMeasurement
{
    [RequiresHasOperation(typeof(IEditableMeasurementServiceAsync), nameof(IEditableMeasurementServiceAsync.UpdateFloatValueForMeasurementAndReturnNewValuesAsync))]
    internal class UpdateFloatValueForMeasurementAndReturnNewValuesServiceCallDefinition : UpdateFieldValueForMeasurementServiceCallDefinition
    {
        public UpdateFloatValueForMeasurementAndReturnNewValuesServiceCallDefinition(HiXObjectReference measurementId, HiXObjectReference parameterId, string field, object value, HasOptions hasOptions) : base(measurementId, parameterId, field, value, hasOptions)
        {
        }

        protected override Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> ExecuteCallAsync(ServiceCallContext context, ServiceViewOptions viewOptions)
        {
            // Unlike the boolean, text and extra-info calls, this one also passes _field. Unboxing
            // needs an exact boxed double, so a boxed int or float, for example 5 rather than 5.0,
            // throws InvalidCastException.
            return GetService(context).UpdateFloatValueForMeasurementAndReturnNewValuesAsync(_measurementId, _parameterId, _field, (double)_value, viewOptions);
        }
    }
}
