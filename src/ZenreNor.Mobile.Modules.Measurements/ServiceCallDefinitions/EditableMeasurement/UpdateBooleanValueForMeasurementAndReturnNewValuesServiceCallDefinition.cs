/*
 * Sends a boolean value for one parameter of a measurement to the editable-measurement service and
 * returns the list of parameter values it sends back. The constructor only hands its arguments to
 * the shared update base, and the override reads them back when the call runs.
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
    [RequiresHasOperation(typeof(IEditableMeasurementServiceAsync), nameof(IEditableMeasurementServiceAsync.UpdateBooleanValueForMeasurementAndReturnNewValuesAsync))]
    internal class UpdateBooleanValueForMeasurementAndReturnNewValuesServiceCallDefinition : UpdateFieldValueForMeasurementServiceCallDefinition
    {
        public UpdateBooleanValueForMeasurementAndReturnNewValuesServiceCallDefinition(HiXObjectReference measurementId, HiXObjectReference parameterId, string field, object value, HasOptions hasOptions) : base(measurementId, parameterId, field, value, hasOptions)
        {
        }

        protected override Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> ExecuteCallAsync(ServiceCallContext context, ServiceViewOptions viewOptions)
        {
            // The unboxing cast needs _value to be a boxed bool: any other type throws
            // InvalidCastException, and null throws NullReferenceException. The field name is not
            // passed in this call.
            return GetService(context).UpdateBooleanValueForMeasurementAndReturnNewValuesAsync(_measurementId, _parameterId, (bool)_value, viewOptions);
        }
    }
}
