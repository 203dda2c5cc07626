/*
 * Creates a draft measurement from an existing measurement through the editable measurement
 * service, and returns the created object. Like the combined-template draft call, it declares
 * read-write access and live execution during offline mode. It stores its inputs for use when
 * ExecuteCallAsync runs.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Measurements.Publics.HasOptions;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IEditableMeasurementServiceAsync), nameof(IEditableMeasurementServiceAsync.AddDraftMeasurementByExistingMeasurementAsync))]
    internal class AddDraftMeasurementByExistingMeasurementServiceCallDefinition : 
        HasServiceCallDefinition<IEditableMeasurementServiceAsync,ExchangeObject>,
        IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Identifies the measurement the draft is based on; it is the only argument besides the
        /// view options.
        /// </summary>
        private HiXObjectReference _measurementId;

        private HasOptions _hasOptions;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        public AddDraftMeasurementByExistingMeasurementServiceCallDefinition(HiXObjectReference measurementId,HasOptions hasOptions = null)
        {
            _measurementId = measurementId;
            _hasOptions = hasOptions;
        }

        protected override string ResultClassId => "METINGEN_EDITMEAS";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Required;

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // With no options supplied, both the data template and the view name reach
            // CreateViewOptions as null.
            var viewOptions = CreateViewOptions(context,_hasOptions?.DataTemplate,_hasOptions?.ViewName);
            return GetService(context).AddDraftMeasurementByExistingMeasurementAsync(_measurementId,viewOptions);
        }
    }
}
