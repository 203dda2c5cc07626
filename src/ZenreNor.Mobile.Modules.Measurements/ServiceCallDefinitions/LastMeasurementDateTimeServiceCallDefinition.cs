/*
 * Asks the measurements service for the date and time of the most recent measurement for a given
 * template, data object and template data type. The three constructor arguments are stored and
 * passed unchanged to the service call. The result is a plain DateTime rather than an exchange
 * object, which is why ResultClassId is empty.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetDateTimeForLastMeasurementForDataObjectAndMeasurementTemplateAsync))]
    internal class LastMeasurementDateTimeServiceCallDefinition : HasServiceCallDefinition<IMeasurementsServiceAsync, DateTime>, IPerformLiveCallDuringOfflineMode
    {
        private HiXObjectReference _templateId;
        private HiXObjectReference _dataObjectId;
        private MeasurementTemplateDataType _dataType;

        internal LastMeasurementDateTimeServiceCallDefinition(HiXObjectReference templateId, HiXObjectReference dataObjectId, MeasurementTemplateDataType dataType)
        {
            _templateId = templateId;
            _dataObjectId = dataObjectId;
            _dataType = dataType;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.LevelTwoLive;

        protected override string ResultClassId => string.Empty;

        /// <summary>
        /// Returns the service task directly without awaiting, so an exception thrown synchronously
        /// by GetService reaches the caller of this method at once instead of being carried in the
        /// task.
        /// </summary>
        protected override Task<DateTime> ExecuteCallAsync(ServiceCallContext context)
        {
            return GetService(context).GetDateTimeForLastMeasurementForDataObjectAndMeasurementTemplateAsync(_templateId, _dataObjectId, _dataType);
        }
    }
}
