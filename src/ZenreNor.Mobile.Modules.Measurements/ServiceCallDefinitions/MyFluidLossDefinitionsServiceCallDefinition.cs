/*
 * Calls GetMyFluidLossDefinitionsAsync on the measurements configuration service with query
 * options built from an optional data template and view name. It stores no object references, so
 * the request depends only on those two strings and the call context.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsConfigurationServiceAsync), nameof(IMeasurementsConfigurationServiceAsync.GetMyFluidLossDefinitionsAsync))]
    internal class MyFluidLossDefinitionsServiceCallDefinition : HasServiceCallDefinition<IMeasurementsConfigurationServiceAsync, ExchangeCollection>
    {
        private string _dataTemplate;
        private string _viewName;

        internal MyFluidLossDefinitionsServiceCallDefinition(string dataTemplate = null, string viewName = null)
        {
            _dataTemplate = dataTemplate;
            _viewName = viewName;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.LevelOneAccountRequired;

        /// <summary>
        /// Shared with MyFluidAdministrationDefinitionsServiceCallDefinition even though the
        /// service operation differs.
        /// </summary>
        protected override string ResultClassId => "METINGEN_INVFBOUT";

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, _dataTemplate, _viewName);
            // Returned without awaiting; the task from the service is passed straight back.
            return GetService(context).GetMyFluidLossDefinitionsAsync(options);
        }
    }
}
