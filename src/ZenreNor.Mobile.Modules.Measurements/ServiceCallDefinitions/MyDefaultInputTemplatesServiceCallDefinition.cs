/*
 * Calls GetMyDefaultInputTemplatesAsync on the measurements configuration service with query
 * options built from an optional data template and view name. Apart from the operation it calls,
 * it matches InputTemplatesServiceCallDefinition, including the METINGEN_INVSJABL result class,
 * but it sets no sort options of its own.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsConfigurationServiceAsync), nameof(IMeasurementsConfigurationServiceAsync.GetMyDefaultInputTemplatesAsync))]
    internal class MyDefaultInputTemplatesServiceCallDefinition : HasServiceCallDefinition<IMeasurementsConfigurationServiceAsync, ExchangeCollection>
    {
        private string _dataTemplate;
        private string _viewName;

        /// <summary>
        /// Both arguments default to null, so a parameterless instance is valid.
        /// </summary>
        internal MyDefaultInputTemplatesServiceCallDefinition(string dataTemplate = null, string viewName = null)
        {
            _dataTemplate = dataTemplate;
            _viewName = viewName;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.LevelOneAccountRequired;

        protected override string ResultClassId => "METINGEN_INVSJABL";

        /// <summary>
        /// Sort options are whatever CreateQueryOptions produces; nothing here replaces them.
        /// </summary>
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, _dataTemplate, _viewName);
            return GetService(context).GetMyDefaultInputTemplatesAsync(options);
        }
    }
}
