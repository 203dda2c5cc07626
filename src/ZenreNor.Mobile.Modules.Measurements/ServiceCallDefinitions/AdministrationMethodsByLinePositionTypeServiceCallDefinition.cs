/*
 * Lists the administration methods that match a line position type from the measurements
 * configuration service, returned as a collection at the Optional level. The constructor stores
 * the type and the optional data template, view and sort options. At execution it builds query
 * options, gives them a new sort list filled from the stored options, and sends them with the
 * type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Measurements.Publics.HasOptions;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Measurements.Contracts.Enums;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsConfigurationServiceAsync),nameof(IMeasurementsConfigurationServiceAsync.GetAdministrationMethodsByLinePositionTypeAsync))]
    internal class AdministrationMethodsByLinePositionTypeServiceCallDefinition : HasServiceCallDefinition<IMeasurementsConfigurationServiceAsync, ExchangeCollection>
    {
        private string _dataTemplate;

        private string _viewName;

        /// <summary>
        /// Enum value passed straight to the service as the filter.
        /// </summary>
        private LinePositionType _linePositionType;

        private IEnumerable<SortOption> _sortOptions;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Optional;

        protected override string ResultClassId => "METINGEN_TOEDIENM";

        internal AdministrationMethodsByLinePositionTypeServiceCallDefinition(LinePositionType linePositionType,string dataTemplate = null,
            string viewName = null,IEnumerable<SortOption> sortOptions = null)
        {
            _linePositionType = linePositionType;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
            _sortOptions = sortOptions;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context,_dataTemplate,_viewName);
            // Sorting comes only from the constructor argument; when no sort options are given,
            // the list stays empty.
            queryOptions.SortOptions = new SortOptionItems();
            if (_sortOptions != null)
            {
                queryOptions.SortOptions.AddRange(_sortOptions);
            }
            // Unlike the active-lines call, this awaits the service task instead of returning it
            // directly.
            return await GetService(context).GetAdministrationMethodsByLinePositionTypeAsync(_linePositionType,queryOptions);
        }
    }
}
