/*
 * Deletes a draft measurement through the editable measurement service and passes on the service's
 * bool result unchanged. Only the measurement reference is stored. No view options are built,
 * because the call takes none.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IEditableMeasurementServiceAsync), nameof(IEditableMeasurementServiceAsync.DeleteMeasurementDraftAsync))]
    internal class DeleteDraftMeasurementServiceCallDefinition : HasServiceCallDefinition<IEditableMeasurementServiceAsync, bool>, IPerformLiveCallDuringOfflineMode
    {
        private HiXObjectReference _measurementId;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.PreferLive;

        public DeleteDraftMeasurementServiceCallDefinition(HiXObjectReference measurementId)
        {
            _measurementId = measurementId;
        }

        protected override string ResultClassId => string.Empty;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClassId;

        /// <summary>
        /// The task from the service is returned directly, so any exception or false result reaches
        /// the caller as is.
        /// </summary>
        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context) =>
            GetService(context).DeleteMeasurementDraftAsync(_measurementId);
    }
}
