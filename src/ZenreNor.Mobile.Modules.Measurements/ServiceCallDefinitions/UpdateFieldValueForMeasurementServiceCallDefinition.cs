/*
 * Serves as a shared base for definitions that update one field of a measurement parameter and get
 * back the resulting parameter values with validation info. The constructor stores measurement,
 * parameter, field name, value and display options in protected fields. The public
 * ExecuteCallAsync builds view options, then hands them to the abstract overload. That overload is
 * where each subclass makes its own service call using those fields.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Measurements.Publics.HasOptions;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    public abstract class UpdateFieldValueForMeasurementServiceCallDefinition : HasServiceCallDefinition<IEditableMeasurementServiceAsync, List<ParameterValueExtendedExchangeObjectWithValidationInfo>>, IPerformLiveCallDuringOfflineMode
    {
        protected HiXObjectReference _measurementId;
        protected HiXObjectReference _parameterId;
        protected string _field;
        /// <summary>
        /// Typed as object so each subclass decides how to interpret and pass the value to its
        /// service operation.
        /// </summary>
        protected object _value;
        protected HasOptions _hasOptions;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.PreferLive;

        public UpdateFieldValueForMeasurementServiceCallDefinition(HiXObjectReference measurementId, HiXObjectReference parameterId, string field, object value, HasOptions hasOptions)
        {
            _measurementId = measurementId;
            _parameterId = parameterId;
            _field = field;
            _value = value;
            _hasOptions = hasOptions;
        }

        protected override string ResultClassId => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClassId;

        /// <summary>
        /// Subclasses override the two-argument overload, not this one, so view options are always
        /// built the same way before their call runs.
        /// </summary>
        protected override Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> ExecuteCallAsync(ServiceCallContext context)
        {
            // If _hasOptions is null, the view options use a null template and view name.
            var viewOptions = CreateViewOptions(context, _hasOptions?.DataTemplate, _hasOptions?.ViewName, ServiceDataOptions.GetDetailsAndCategoryInfo);

            return ExecuteCallAsync(context, viewOptions);
        }

        /// <summary>
        /// Implementations receive view options already built from _hasOptions and should pass them
        /// to the service call.
        /// </summary>
        protected abstract Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> ExecuteCallAsync(ServiceCallContext context, ServiceViewOptions viewOptions);
    }
}
