/*
 * Sends a text value for one measurement parameter to the editable-measurement service and returns
 * the parameter values it reports afterwards. It uses the arguments that the shared update base
 * stored at construction.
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
    [RequiresHasOperation(typeof(IEditableMeasurementServiceAsync), nameof(IEditableMeasurementServiceAsync.UpdateTextValueForMeasurementAndReturnNewValuesAsync))]
    internal class UpdateTextValueForMeasurementAndReturnNewValuesServiceCallDefinition : UpdateFieldValueForMeasurementServiceCallDefinition
    {
        public UpdateTextValueForMeasurementAndReturnNewValuesServiceCallDefinition(HiXObjectReference measurementId, HiXObjectReference parameterId, string field, object value, HasOptions hasOptions) : base(measurementId, parameterId, field, value, hasOptions)
        {
        }

        protected override Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> ExecuteCallAsync(ServiceCallContext context, ServiceViewOptions viewOptions)
        {
            // The string cast lets null through unchanged and throws InvalidCastException for any
            // other type. _field is accepted by the constructor but not sent here.
            return GetService(context).UpdateTextValueForMeasurementAndReturnNewValuesAsync(_measurementId, _parameterId, (string)_value, viewOptions);
        }
    }
}
