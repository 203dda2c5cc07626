/*
 * Fetches one fluid loss definition by reference from the measurements configuration service,
 * returned as an ExchangeObject. The constructor stores the reference and optional template and
 * view name. ExecuteCallAsync turns these into view options and calls the service.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsConfigurationServiceAsync), nameof(IMeasurementsConfigurationServiceAsync.GetFluidLossDefinitionAsync))]
    internal class FluidLossDefinitionServiceCallDefinition : HasServiceCallDefinition<IMeasurementsConfigurationServiceAsync, ExchangeObject>
    {
        private string _dataTemplate;
        private string _viewName;
        private HiXObjectReference _fluidLossDefinitionId;

        internal FluidLossDefinitionServiceCallDefinition(
            HiXObjectReference fluidLossDefinitionId,
            string dataTemplate = null,
            string viewName = null
        )
        {
            _fluidLossDefinitionId = fluidLossDefinitionId;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
        }

        /// <summary>
        /// ObjectIdOnly is used here, whereas the editable-measurement definitions use ClassId.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ObjectIdOnly;

        /// <summary>
        /// This is the same result class id as the fluid loss definitions list, so single and list
        /// results share one class.
        /// </summary>
        protected override string ResultClassId { get; } = "METINGEN_INVFBOUT";

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Null template or view name is passed through as null; details and category info are
            // always requested.
            var viewOptions = CreateViewOptions(context, _dataTemplate, _viewName, ServiceDataOptions.GetDetailsAndCategoryInfo);
            return GetService(context).GetFluidLossDefinitionAsync(_fluidLossDefinitionId, viewOptions);
        }
    }
}
