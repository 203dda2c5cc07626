/*
 * Asks the editable measurement service to turn a draft into a full measurement. The result is an
 * ExchangeObjectWithStatus<PostObjectStatus>, so the caller gets the object and a post status
 * together. Only the measurement reference and optional display options are stored. They are used
 * when ExecuteCallAsync runs.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Measurements.Publics.HasOptions;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IEditableMeasurementServiceAsync), nameof(IEditableMeasurementServiceAsync.ConvertDraftToMeasurementAsync))]
    internal class ConvertDraftToMeasurementServiceCallDefinition : HasServiceCallDefinition<IEditableMeasurementServiceAsync, ExchangeObjectWithStatus<PostObjectStatus>>, IPerformLiveCallDuringOfflineMode
    {
        private HiXObjectReference _measurementId;
        private HasOptions _hasOptions;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.PreferLive;

        /// <summary>
        /// This result class id differs from the one the add-draft definitions use, because the
        /// converted result is a measurement rather than an editable draft.
        /// </summary>
        protected override string ResultClassId => "METINGEN_METINGEN";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClassId;

        public ConvertDraftToMeasurementServiceCallDefinition(HiXObjectReference measurementId, HasOptions hasOptions = null)
        {
            _measurementId = measurementId;
            _hasOptions = hasOptions;
        }

        protected override Task<ExchangeObjectWithStatus<PostObjectStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            // A null _hasOptions yields null template and view name, and GetDetailsAndCategoryInfo
            // is always requested.
            var viewOptions = CreateViewOptions(context, _hasOptions?.DataTemplate, _hasOptions?.ViewName, ServiceDataOptions.GetDetailsAndCategoryInfo);
            return GetService(context).ConvertDraftToMeasurementAsync(_measurementId, viewOptions);
        }
    }
}
