/*
 * Requests the list of input templates from the measurements configuration service, optionally
 * shaped by a data template, view name and caller-supplied sort order. The constructor only stores
 * its three optional arguments. ExecuteCallAsync builds query options from the first two, replaces
 * the sort list with the third, and passes the result to GetInputTemplatesAsync.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsConfigurationServiceAsync), nameof(IMeasurementsConfigurationServiceAsync.GetInputTemplatesAsync))]
    internal class InputTemplatesServiceCallDefinition : HasServiceCallDefinition<IMeasurementsConfigurationServiceAsync, ExchangeCollection>
    {
        private string _dataTemplate;
        private string _viewName;
        /// <summary>
        /// May be null, in which case the request carries an empty sort list.
        /// </summary>
        private IEnumerable<SortOption> _sortOptions;

        internal InputTemplatesServiceCallDefinition(string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null)
        {
            _dataTemplate = dataTemplate;
            _viewName = viewName;
            _sortOptions = sortOptions;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.LevelOneAccountRequired;

        protected override string ResultClassId => "METINGEN_INVSJABL";

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, _dataTemplate, _viewName);

            // A fresh SortOptionItems replaces whatever CreateQueryOptions produced, so only the
            // caller's sort options reach the service. AddRange below relies on SortOptionItems
            // being a List<SortOption>.
            options.SortOptions = new SortOptionItems();
            // Null sort options leave the fresh list empty; otherwise the items are added in the
            // caller's order, duplicates included.
            if (_sortOptions != null)
            {
                options.SortOptions.AddRange(_sortOptions);
            }

            return GetService(context).GetInputTemplatesAsync(options);
        }
    }
}
