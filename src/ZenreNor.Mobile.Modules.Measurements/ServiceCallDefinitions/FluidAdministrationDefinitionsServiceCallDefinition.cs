/*
 * Lists fluid administration definitions for a data context, a collection of input templates and a
 * fluid administration type, returned as an ExchangeCollection. The constructor requires the three
 * references; template, view name and sort options are optional. ExecuteCallAsync builds query
 * options, replaces their sort list with the caller's sort options, and passes everything to the
 * measurements service. No data access mode is overridden here, unlike the editable-measurement
 * definitions.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetFluidAdministrationDefinitionsAsync))]
    internal class FluidAdministrationDefinitionsServiceCallDefinition : HasServiceCallDefinition<IMeasurementsServiceAsync, ExchangeCollection>
    {
        private string _dataTemplate;
        private string _viewName;
        private HiXObjectReference _dataContextId;
        private HiXCollectionReference _inputTemplateIds;
        private HiXObjectReference _fluidAdministrationTypeId;
        /// <summary>
        /// When null, this yields an empty sort list, not an absent one; see ExecuteCallAsync.
        /// </summary>
        private IEnumerable<SortOption> _sortOptions;

        protected override string ResultClassId => "METINGEN_INVFBIN";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClassId;

        internal FluidAdministrationDefinitionsServiceCallDefinition(
            HiXObjectReference dataContextId,
            HiXCollectionReference inputTemplateIds,
            HiXObjectReference fluidAdministrationTypeId,
            string dataTemplate = null,
            string viewName = null,
            IEnumerable<SortOption> sortOptions = null)
        {
            _dataContextId = dataContextId;
            _inputTemplateIds = inputTemplateIds;
            _fluidAdministrationTypeId = fluidAdministrationTypeId;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
            _sortOptions = sortOptions;
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, _dataTemplate, _viewName, ServiceDataOptions.GetDetailsAndCategoryInfo);
            // Replaces whatever sort list CreateQueryOptions produced, so only the options given
            // here apply. For example, two options passed in leave exactly those two on the query,
            // and null leaves it empty.
            queryOptions.SortOptions = new SortOptionItems();
            if (_sortOptions != null)
                queryOptions.SortOptions.AddRange(_sortOptions);
            // The argument order here is context, templates, type, then options, which differs
            // from the constructor's parameter order only in where the options come last.
            return GetService(context).GetFluidAdministrationDefinitionsAsync(_dataContextId, _inputTemplateIds, _fluidAdministrationTypeId, queryOptions);
        }
    }
}
