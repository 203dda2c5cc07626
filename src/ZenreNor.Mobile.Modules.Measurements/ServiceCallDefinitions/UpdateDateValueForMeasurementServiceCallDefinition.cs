/*
 * Sets the date of a measurement through the editable measurement service. It returns the
 * service's list of parameter values with validation info, so the caller gets values as they stand
 * after the change. The measurement reference, date and optional display options are stored by the
 * constructor and forwarded by ExecuteCallAsync.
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
    [RequiresHasOperation(typeof(IEditableMeasurementServiceAsync), nameof(IEditableMeasurementServiceAsync.UpdateDateValueForMeasurementAndReturnNewValuesAsync))]
    public class UpdateDateValueForMeasurementServiceCallDefinition : HasServiceCallDefinition<IEditableMeasurementServiceAsync, List<ParameterValueExtendedExchangeObjectWithValidationInfo>>, IPerformLiveCallDuringOfflineMode
    {
        private HiXObjectReference _measurementId;
        /// <summary>
        /// The full DateTime is stored and sent unchanged; this class does no trimming of the time
        /// part.
        /// </summary>
        private DateTime _date;
        private HasOptions _hasOptions;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.PreferLive;

        public UpdateDateValueForMeasurementServiceCallDefinition(HiXObjectReference measurementId, DateTime date, HasOptions hasOptions = null)
        {
            _measurementId = measurementId;
            _date = date;
            _hasOptions = hasOptions;
        }

        /// <summary>
        /// ResultClassId is null here because the result is a list of parameter values rather than
        /// an object of one class.
        /// </summary>
        protected override string ResultClassId => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClassId;

        protected override Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> ExecuteCallAsync(ServiceCallContext context)
        {
            // A null _hasOptions gives a null data template and view name to CreateViewOptions.
            var viewOptions = CreateViewOptions(context, _hasOptions?.DataTemplate, _hasOptions?.ViewName, ServiceDataOptions.GetDetailsAndCategoryInfo);
            return GetService(context).UpdateDateValueForMeasurementAndReturnNewValuesAsync(_measurementId, _date, viewOptions);
        }
    }
}
