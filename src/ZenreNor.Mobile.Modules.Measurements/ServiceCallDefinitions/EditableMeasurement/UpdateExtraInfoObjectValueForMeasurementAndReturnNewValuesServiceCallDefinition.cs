/*
 * Sends a reference to an extra-info object as the new value of one measurement parameter and
 * returns the parameter values the editable-measurement service reports afterwards. The arguments
 * pass untouched to the shared update base, and the override reads them back when the call runs.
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
    [RequiresHasOperation(typeof(IEditableMeasurementServiceAsync), nameof(IEditableMeasurementServiceAsync.UpdateExtraInfoObjectValueForMeasurementAndReturnNewValuesAsync))]
    internal class UpdateExtraInfoObjectValueForMeasurementAndReturnNewValuesServiceCallDefinition : UpdateFieldValueForMeasurementServiceCallDefinition
    {
        public UpdateExtraInfoObjectValueForMeasurementAndReturnNewValuesServiceCallDefinition(HiXObjectReference measurementId, HiXObjectReference parameterId, string field, object value, HasOptions hasOptions) : base(measurementId, parameterId, field, value, hasOptions)
        {
        }

        protected override Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> ExecuteCallAsync(ServiceCallContext context, ServiceViewOptions viewOptions)
        {
            // _value must already hold a HiXObjectReference. A cast from object applies no
            // conversions, so any other type throws InvalidCastException. The field name is not
            // sent.
            return GetService(context).UpdateExtraInfoObjectValueForMeasurementAndReturnNewValuesAsync(_measurementId, _parameterId, (HiXObjectReference)_value, viewOptions);
        }
    }
}
