/*
 * Lists the fluid administration types available for a set of input templates within a data
 * context, returned as an ExchangeCollection. The references and optional template, view name and
 * sort options are stored at construction. ExecuteCallAsync builds query options, installs a fresh
 * sort list filled from the stored options, and calls the measurements service.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetFluidAdministrationTypesForInputTemplatesAsync))]
    internal class FluidAdministrationTypesForInputTemplatesServiceCallDefinition : HasServiceCallDefinition<IMeasurementsServiceAsync, ExchangeCollection>
    {
        private string _dataTemplate;
        private string _viewName;
        private HiXObjectReference _dataContextId;
        private HiXCollectionReference _inputTemplateIds;
        private IEnumerable<SortOption> _sortOptions;

        protected override string ResultClassId => "METINGEN_TYPFBIN";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClassId;

        internal FluidAdministrationTypesForInputTemplatesServiceCallDefinition(
            HiXObjectReference dataContextId,
            HiXCollectionReference inputTemplateIds,
            string dataTemplate = null,
            string viewName = null,
            IEnumerable<SortOption> sortOptions = null)
        {
            // The assignment order differs from the parameter order, which has no effect because
            // each field is set independently.
            _inputTemplateIds = inputTemplateIds;
            _dataContextId = dataContextId;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
            _sortOptions = sortOptions;
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, _dataTemplate, _viewName, ServiceDataOptions.GetDetailsAndCategoryInfo);
            // A new list replaces any sort options CreateQueryOptions set. With null _sortOptions
            // the query goes out with an empty sort list; otherwise the caller's options are
            // appended as given.
            queryOptions.SortOptions = new SortOptionItems();
            if (_sortOptions != null)
                queryOptions.SortOptions.AddRange(_sortOptions);
            return GetService(context).GetFluidAdministrationTypesForInputTemplatesAsync(_dataContextId, _inputTemplateIds, queryOptions);
        }
    }
}
