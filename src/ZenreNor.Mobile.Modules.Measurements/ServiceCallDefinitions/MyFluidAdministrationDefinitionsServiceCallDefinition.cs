/*
 * Calls GetMyFluidAdministrationDefinitionsAsync on the measurements configuration service,
 * passing query options built from an optional data template and view name. The constructor and
 * the call follow the same two-step pattern as the fluid loss counterpart.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsConfigurationServiceAsync), nameof(IMeasurementsConfigurationServiceAsync.GetMyFluidAdministrationDefinitionsAsync))]
    internal class MyFluidAdministrationDefinitionsServiceCallDefinition : HasServiceCallDefinition<IMeasurementsConfigurationServiceAsync, ExchangeCollection>
    {
        private string _dataTemplate;
        private string _viewName;

        internal MyFluidAdministrationDefinitionsServiceCallDefinition(string dataTemplate = null, string viewName = null)
        {
            _dataTemplate = dataTemplate;
            _viewName = viewName;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.LevelOneAccountRequired;

        /// <summary>
        /// The fluid loss definitions call reports the same result class, so both result
        /// collections are tagged identically.
        /// </summary>
        protected override string ResultClassId => "METINGEN_INVFBOUT";

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Options are built fresh on every execution, so each run starts from the output of
            // CreateQueryOptions.
            var options = CreateQueryOptions(context, _dataTemplate, _viewName);
            return GetService(context).GetMyFluidAdministrationDefinitionsAsync(options);
        }
    }
}
