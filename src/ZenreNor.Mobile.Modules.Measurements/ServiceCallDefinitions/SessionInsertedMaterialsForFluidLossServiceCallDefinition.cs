/*
 * Fetches, as a collection, the materials inserted in measurement sessions for one fluid-loss
 * record, filtered by administration method and data context. The constructor stores the ids plus
 * optional template, view and sort settings. When the call runs, query options are built from the
 * context, template and view, the caller's sort order is put in, and the service request is made.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetMeasurementSessionInsertedMaterialsForFluidLossAsync))]
    internal class SessionInsertedMaterialsForFluidLossServiceCallDefinition : HasServiceCallDefinition<IMeasurementsServiceAsync, ExchangeCollection>
    {
        private readonly string _dataTemplate;
        private readonly string _viewName;
        private readonly HiXObjectReference _fluidLossId;
        private readonly HiXObjectReference _administrationMethodId;
        private readonly HiXObjectReference _dataContextId;
        private readonly IEnumerable<SortOption> _sortOptions;

        /// <summary>
        /// Only the three ids are required. Leaving the template or view null passes null on to
        /// CreateQueryOptions, and leaving the sort options null yields an empty sort list.
        /// </summary>
        internal SessionInsertedMaterialsForFluidLossServiceCallDefinition(HiXObjectReference fluidLossId, HiXObjectReference administrationMethodId, HiXObjectReference dataContextId, string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null)
        {
            _fluidLossId = fluidLossId;
            _administrationMethodId = administrationMethodId;
            _dataContextId = dataContextId;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
            _sortOptions = sortOptions;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.MetadataDependant;
        protected override string ResultClassId => "METINGEN_SESSINGM";

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, _dataTemplate, _viewName);
            // A fresh SortOptionItems replaces whatever CreateQueryOptions set, so only the
            // caller's sort options apply. With none given, the list stays empty.
            queryOptions.SortOptions = new SortOptionItems();
            if (_sortOptions != null)
            {
                queryOptions.SortOptions.AddRange(_sortOptions);
            }

            return GetService(context).GetMeasurementSessionInsertedMaterialsForFluidLossAsync(_fluidLossId, _administrationMethodId, _dataContextId, queryOptions);
        }
    }
}
