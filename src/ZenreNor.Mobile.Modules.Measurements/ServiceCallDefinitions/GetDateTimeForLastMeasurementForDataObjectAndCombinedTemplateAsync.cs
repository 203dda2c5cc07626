/*
 * Asks the measurements service for the date and time of the last measurement of one data object
 * under one template, for a given data type. The constructor fixes the three inputs, and
 * ExecuteCallAsync forwards them unchanged. Unlike the nearby view-based definitions, it builds no
 * query or view options, so no data template or view shapes the result, which is a plain DateTime
 * rather than an exchange object.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Call definition for loading the date and time of the last measurement for a data object and combined template.
    /// </summary>
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplateAsync))]
    internal class GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplateAsync : HasServiceCallDefinition<IMeasurementsServiceAsync, DateTime>, IPerformLiveCallDuringOfflineMode
    {
        private HiXObjectReference _templateId;
        private HiXObjectReference _dataObjectId;
        private MeasurementTemplateDataType _dataType;

        internal GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplateAsync(HiXObjectReference templateId, HiXObjectReference dataObjectId, MeasurementTemplateDataType dataType)
        {
            _templateId = templateId;
            _dataObjectId = dataObjectId;
            _dataType = dataType;
        }

        ///<inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.CacheSupported;

        ///<inheritdoc/>
        protected override string ResultClassId => string.Empty;

        ///<inheritdoc/>
        protected override Task<DateTime> ExecuteCallAsync(ServiceCallContext context)
        {
            // The service task is returned directly without an await, so any failure reaches
            // whoever awaits the returned task.
            return GetService(context).GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplateAsync(_templateId, _dataObjectId, _dataType);
        }
    }
}
