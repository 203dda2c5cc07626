using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Call definition for loading the fluid loss types that can be used to add a fluid loss in the fluid tab.
    /// </summary>
    [RequiresHasOperation(typeof(IMeasurementsConfigurationServiceAsync), nameof(IMeasurementsConfigurationServiceAsync.GetFluidLossTypesForInputTemplatesAsync))]
    internal class FluidLossTypesForInputTemplatesServiceCallDefinition : HasServiceCallDefinition<IMeasurementsConfigurationServiceAsync, ExchangeCollection>
    {
        private string _dataTemplate;
        private string _viewName;
        private HiXCollectionReference _inputTemplateIds;
        private IEnumerable<SortOption> _sortOptions;

        /// <summary>
        /// Creates a new instance of the <see cref="FluidLossTypesForInputTemplatesServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="inputTemplateIds">The identifiers of the input templates for which the fluid loss types should be loaded.</param>
        /// <param name="dataTemplate">The data template to load with the fluid loss types.</param>
        /// <param name="viewName">The name of the view for which the fluid loss types should be loaded.</param>
        /// <param name="sortOptions">The options for sorting on fluid loss types.</param>
        internal FluidLossTypesForInputTemplatesServiceCallDefinition(HiXCollectionReference inputTemplateIds, string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null)
        {
            _inputTemplateIds = inputTemplateIds;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
            _sortOptions = sortOptions;
        }

        ///<inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.OfflineUnsupported;

        ///<inheritdoc/>
        protected override string ResultClassId => "METINGEN_TYPFBOUT";

        ///<inheritdoc/>
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The query options carry the data template and view, so they must be built before
            // sort options are attached.
            var serviceQueryOptions = CreateQueryOptions(context, _dataTemplate, _viewName);
            // A fresh sort collection is always assigned, so the service receives an empty list
            // rather than null when no sort options were given.
            serviceQueryOptions.SortOptions = new SortOptionItems();
            if (_sortOptions != null)
            {
                serviceQueryOptions.SortOptions.AddRange(_sortOptions);
            }
            // The input template ids are passed on as given, with no null or empty check on this
            // side.
            return GetService(context).GetFluidLossTypesForInputTemplatesAsync(_inputTemplateIds, serviceQueryOptions);
        }
    }
}
