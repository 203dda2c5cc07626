/*
 * Fetches the active lines for one inserted material of a measurement session from the
 * measurements service, as a collection. The constructor only stores the material reference and
 * the optional data template, view and sort options. The work happens when ExecuteCallAsync runs
 * with a call context: it builds query options and forwards them with the reference.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetActiveLinesForMeasurementSessionInsertedMaterialAsync))]
    internal class ActiveLinesForSessionInsertedMaterialServiceCallDefinition : HasServiceCallDefinition<IMeasurementsServiceAsync, ExchangeCollection>
    {
        private string _dataTemplate;

        private string _viewName;

        private HiXObjectReference _insertedMaterialId;

        private IEnumerable<SortOption> _sortOptions;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Required;

        protected override string ResultClassId => "METINGEN_SESSINGL";

        internal ActiveLinesForSessionInsertedMaterialServiceCallDefinition(HiXObjectReference insertedMaterialId,string dataTemplate = null,string viewName = null,IEnumerable<SortOption> sortOptions = null)
        {
            _insertedMaterialId = insertedMaterialId;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
            _sortOptions = sortOptions;
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context,_dataTemplate,_viewName);
            // A fresh sort list replaces whatever CreateQueryOptions set, so the caller's sort
            // options are the only ones sent. When no sort options are given, the list stays empty
            // rather than null.
            queryOptions.SortOptions = new SortOptionItems();
            if (_sortOptions != null)
            {
                queryOptions.SortOptions.AddRange(_sortOptions);
            }
            return GetService(context).GetActiveLinesForMeasurementSessionInsertedMaterialAsync(_insertedMaterialId,queryOptions);
        }
    }
}
