/*
 * Lists fluid loss definitions for a collection of input templates and a fluid loss type from the
 * measurements configuration service, returned as an ExchangeCollection. The constructor stores
 * both references plus an optional template, view name and sort options. ExecuteCallAsync builds
 * query options, replaces their sort list with the stored sort options, and calls the service.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsConfigurationServiceAsync), nameof(IMeasurementsConfigurationServiceAsync.GetFluidLossDefinitionsAsync))]
    internal class FluidLossDefinitionsServiceCallDefinition : HasServiceCallDefinition<IMeasurementsConfigurationServiceAsync, ExchangeCollection>
    {
        private string _dataTemplate;
        private string _viewName;
        private HiXCollectionReference _inputTemplateIds;
        private HiXObjectReference _fluidLossTypeId;
        /// <summary>
        /// Null is allowed and results in an empty sort list on the query.
        /// </summary>
        private IEnumerable<SortOption> _sortOptions;

        internal FluidLossDefinitionsServiceCallDefinition(
            HiXCollectionReference inputTemplateIds,
            HiXObjectReference fluidLossTypeId,
            string dataTemplate = null,
            string viewName = null,
            IEnumerable<SortOption> sortOptions = null
        )
        {
            _inputTemplateIds = inputTemplateIds;
            _fluidLossTypeId = fluidLossTypeId;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
            _sortOptions = sortOptions;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ObjectIdOnly;

        protected override string ResultClassId { get; } = "METINGEN_INVFBOUT";

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, _dataTemplate, _viewName, ServiceDataOptions.GetDetailsAndCategoryInfo);
            // The fresh list discards any sort options CreateQueryOptions set. For example,
            // passing one option sends exactly one, and null sends none.
            queryOptions.SortOptions = new SortOptionItems();
            if (_sortOptions != null)
                queryOptions.SortOptions.AddRange(_sortOptions);
            // Unlike the administration definitions call, this operation takes no data context
            // reference.
            return GetService(context).GetFluidLossDefinitionsAsync(_inputTemplateIds, _fluidLossTypeId, queryOptions);
        }
    }
}
