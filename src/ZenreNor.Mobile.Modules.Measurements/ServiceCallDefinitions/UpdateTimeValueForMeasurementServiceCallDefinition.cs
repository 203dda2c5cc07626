/*
 * Sets the time of a measurement through the editable measurement service. It returns the updated
 * parameter values with validation info. The constructor stores the measurement reference, the
 * time and the display options. ExecuteCallAsync builds view options and forwards all of them in
 * one service call.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Measurements.Publics.HasOptions;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IEditableMeasurementServiceAsync), nameof(IEditableMeasurementServiceAsync.UpdateTimeValueForMeasurementAndReturnNewValuesAsync))]
    public class UpdateTimeValueForMeasurementServiceCallDefinition : HasServiceCallDefinition<IEditableMeasurementServiceAsync, List<ParameterValueExtendedExchangeObjectWithValidationInfo>>, IPerformLiveCallDuringOfflineMode
    {
        private HiXObjectReference _measurementId;
        /// <summary>
        /// The time is held as a full DateTime and passed to the service unchanged.
        /// </summary>
        private DateTime _time;
        private HasOptions _hasOptions;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.PreferLive;

        /// <summary>
        /// Unlike the date update, hasOptions has no default, though null is still accepted:
        /// ExecuteCallAsync reads it with null-conditional access.
        /// </summary>
        public UpdateTimeValueForMeasurementServiceCallDefinition(HiXObjectReference measurementId, DateTime time, HasOptions hasOptions)
        {
            _measurementId = measurementId;
            _time = time;
            _hasOptions = hasOptions;
        }

        protected override string ResultClassId => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClassId;

        protected override Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> ExecuteCallAsync(ServiceCallContext context)
        {
            // GetDetailsAndCategoryInfo is always requested, so the returned values carry details
            // and category info whatever options are given.
            var viewOptions = CreateViewOptions(context, _hasOptions?.DataTemplate, _hasOptions?.ViewName, ServiceDataOptions.GetDetailsAndCategoryInfo);
            return GetService(context).UpdateTimeValueForMeasurementAndReturnNewValuesAsync(_measurementId, _time, viewOptions);
        }
    }
}
