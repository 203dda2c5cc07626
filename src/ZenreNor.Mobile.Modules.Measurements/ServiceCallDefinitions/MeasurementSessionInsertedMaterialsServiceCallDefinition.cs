/*
 * Loads the materials inserted in measurement sessions for one data object from the measurements
 * service, optionally limited to active ones. The constructor fixes the data object, the
 * active-only flag and an optional data template and view. ExecuteCallAsync turns the data
 * template and view into query options and passes them, the data object and the flag to the
 * service.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetMeasurementSessionInsertedMaterialsForDataObjectAsync))]
    public class MeasurementSessionInsertedMaterialsServiceCallDefinition : HasCollectionServiceCallDefinition<IMeasurementsServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly string _dataTemplate;
        private readonly string _view;
        /// <summary>
        /// Protected, unlike the other fields, so derived classes can read the data object
        /// reference.
        /// </summary>
        protected readonly HiXObjectReference _dataObjectId;
        private readonly bool _onlyActive;

        public MeasurementSessionInsertedMaterialsServiceCallDefinition(HiXObjectReference dataObjectId, bool onlyActive, string dataTemplate = null, string view = null)
        {
            _dataObjectId = dataObjectId;
            _onlyActive = onlyActive;
            _dataTemplate = dataTemplate;
            _view = view;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.LevelTwoLive;

        protected override string ResultClassId { get; } = "METINGEN_SESSINGM";

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, _dataTemplate, _view);
            // Awaited inside an async method, so a failure from GetService is carried in the
            // returned task instead of being thrown to the caller synchronously.
            return await GetService(context).GetMeasurementSessionInsertedMaterialsForDataObjectAsync(_dataObjectId, _onlyActive, options);
        }
    }
}
