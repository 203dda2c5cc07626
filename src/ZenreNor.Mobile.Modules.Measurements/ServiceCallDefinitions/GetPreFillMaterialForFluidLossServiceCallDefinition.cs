using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// The call definition to get the pre fill material for the fluid loss.
    /// </summary>
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetPreFillMaterialForFluidLossAsync))]
    internal class GetPreFillMaterialForFluidLossServiceCallDefinition : HasServiceCallDefinition<IMeasurementsServiceAsync, ExchangeObject>
    {
        private string _dataTemplate;
        private string _viewName;
        private HiXObjectReference _fluidLossDefinitionId;
        private HiXObjectReference _administrationMethodId;
        private HiXObjectReference _dataContextId;

        /// <summary>
        /// Creates a new instance of the <see cref="GetPreFillMaterialForFluidLossServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="fluidLossDefinitionId">The fluid loss which should be looked up.</param>
        /// <param name="administrationMethodId">The administration method of the fluid loss.</param>
        /// <param name="dataContextId">The data context id.</param>
        /// <param name="dataTemplate">The data template to expand with the fluid administration.</param>
        /// <param name="viewName">The name of the view for which the values should be loaded.</param>
        internal GetPreFillMaterialForFluidLossServiceCallDefinition(HiXObjectReference fluidLossDefinitionId,
            HiXObjectReference administrationMethodId, HiXObjectReference dataContextId, string dataTemplate = null,
            string viewName = null)
        {
            _fluidLossDefinitionId = fluidLossDefinitionId;
            _administrationMethodId = administrationMethodId;
            _dataContextId = dataContextId;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
        }

        ///<inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.CacheSupported;

        ///<inheritdoc/>
        protected override string ResultClassId => "METINGEN_SESSINGM";

        ///<inheritdoc/>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view options take the optional data template and view name. Both default to
            // null.
            var serviceViewOptions = CreateViewOptions(context, _dataTemplate, _viewName);
            // All three identifiers are passed in this fixed order: fluid loss definition,
            // administration method, then data context. Swapping arguments of the same type would
            // not be caught when compiling.
            return GetService(context).GetPreFillMaterialForFluidLossAsync(_fluidLossDefinitionId, _administrationMethodId, _dataContextId, serviceViewOptions);
        }
    }
}
