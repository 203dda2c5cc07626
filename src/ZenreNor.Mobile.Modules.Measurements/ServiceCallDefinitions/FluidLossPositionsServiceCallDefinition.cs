/*
 * Lists fluid loss positions from the measurements configuration service as an ExchangeCollection.
 * The call takes no identifiers, only query options built from an optional template and view name,
 * with the caller's sort options. All constructor arguments are optional, so a parameterless
 * construction lists positions with default view and no sorting.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsConfigurationServiceAsync), nameof(IMeasurementsConfigurationServiceAsync.GetFluidLossPositionsAsync))]
    internal class FluidLossPositionsServiceCallDefinition : HasServiceCallDefinition<IMeasurementsConfigurationServiceAsync, ExchangeCollection>
    {
        private string _dataTemplate;
        private string _viewName;
        private IEnumerable<SortOption> _sortOptions;

        internal FluidLossPositionsServiceCallDefinition(string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null)
        {
            _dataTemplate = dataTemplate;
            _viewName = viewName;
            _sortOptions = sortOptions;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ObjectIdOnly;

        protected override string ResultClassId { get; } = "METINGEN_TOEDIENM";

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, _dataTemplate, _viewName, ServiceDataOptions.GetDetailsAndCategoryInfo);
            // Overwrites the sort list from CreateQueryOptions. When _sortOptions is null the
            // query carries an empty list; otherwise the given options are appended in the order
            // supplied.
            queryOptions.SortOptions = new SortOptionItems();
            if (_sortOptions != null)
                queryOptions.SortOptions.AddRange(_sortOptions);
            // The query options are the only argument, so filtering and ordering of positions
            // depend entirely on them and on the service.
            return GetService(context).GetFluidLossPositionsAsync(queryOptions);
        }
    }
}
