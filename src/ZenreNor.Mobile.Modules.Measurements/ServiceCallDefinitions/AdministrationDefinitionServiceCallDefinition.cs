/*
 * Reads one fluid administration definition from the measurements configuration service and
 * returns it, at the Optional level rather than Required. At execution it settles on a data
 * template by checking whether a variant named with a trailing 2 exists. It then builds view
 * options with the stored view name.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Measurements.Publics.HasOptions;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsConfigurationServiceAsync), nameof(IMeasurementsConfigurationServiceAsync.GetFluidAdministrationDefinitionAsync))]
    internal class AdministrationDefinitionServiceCallDefinition : HasServiceCallDefinition<IMeasurementsConfigurationServiceAsync, ExchangeObject>
    {
        private string _viewName;

        private HiXObjectReference _administrationDefinitionId;

        internal AdministrationDefinitionServiceCallDefinition(HiXObjectReference administrationDefinitionId, string dataTemplate = null, string viewName = null)
        {
            _administrationDefinitionId = administrationDefinitionId;
            _viewName = viewName;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Optional;

        protected override string ResultClassId => "METINGEN_INVFBIN";

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Starts from the base template name, so the call still has a template when the check
            // below finds nothing.
            var dataTemplate = "InputEditFluidAdministration";
            // For example, if the template named with the trailing 2 exists, it replaces the
            // default; otherwise the default is used.
            if (await VersionChecker.DataTemplatesExistsAsync("InputEditFluidAdministration2"))
            {
                dataTemplate = "InputEditFluidAdministration2";
            }
            var queryOptions = CreateViewOptions(context,dataTemplate,_viewName);
            return await GetService(context).GetFluidAdministrationDefinitionAsync(_administrationDefinitionId,queryOptions);
        }
    }
}
