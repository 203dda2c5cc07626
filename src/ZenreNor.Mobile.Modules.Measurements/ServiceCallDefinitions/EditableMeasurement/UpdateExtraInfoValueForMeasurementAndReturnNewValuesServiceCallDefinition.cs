/*
 * Sends a string as the extra-info value of one measurement parameter and returns the parameter
 * values the editable-measurement service sends back. The shared update base stores the arguments,
 * and the override reads them back.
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
    /// <summary>
    /// nameof checks the named service method at compile time, so renaming that method breaks the
    /// build instead of silently breaking this link.
    /// </summary>
    [RequiresHasOperation(typeof(IEditableMeasurementServiceAsync), nameof(IEditableMeasurementServiceAsync.UpdateExtraInfoValueForMeasurementAndReturnNewValuesAsync))]
    internal class UpdateExtraInfoValueForMeasurementAndReturnNewValuesServiceCallDefinition : UpdateFieldValueForMeasurementServiceCallDefinition
    {
        public UpdateExtraInfoValueForMeasurementAndReturnNewValuesServiceCallDefinition(HiXObjectReference measurementId, HiXObjectReference parameterId, string field, object value, HasOptions hasOptions) : base(measurementId, parameterId, field, value, hasOptions)
        {
        }

        protected override Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> ExecuteCallAsync(ServiceCallContext context, ServiceViewOptions viewOptions)
        {
            // A null _value passes the string cast as null, and a non-string throws
            // InvalidCastException.
            return GetService(context).UpdateExtraInfoValueForMeasurementAndReturnNewValuesAsync(_measurementId, _parameterId, (string)_value, viewOptions);
        }
    }
}
