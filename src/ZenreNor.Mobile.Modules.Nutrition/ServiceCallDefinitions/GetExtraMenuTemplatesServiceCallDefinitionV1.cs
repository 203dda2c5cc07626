/*
 * Fetches the orderable extra menu templates from the menu configuration service as a collection
 * of NUT_MENUTEMPLATE objects. It matches the custom-templates definition in result class, view,
 * query options and parameterless constructor. Only the operation it requires and calls is
 * different, so both lists render through the one MenuTemplate view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMenuConfigurationServiceAsync), "GetExtraMenuTemplatesAsync")]
    internal sealed class GetExtraMenuTemplatesServiceCallDefinitionV1 :
        HasCollectionServiceCallDefinition<IMenuConfigurationServiceAsync>
    {
        protected override string ResultClassId { get; } = "NUT_MENUTEMPLATE";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.BestEffort;

        /// <summary>
        /// Roept de GetExtraMenuTemplates service call aan.
        /// De service wordt gebruikt om alle bestelbare menus voor de context te halen.(Geen doelgroep menu's of custom menu's slipe)
        /// </summary>
        public GetExtraMenuTemplatesServiceCallDefinitionV1()
        {
        }

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The two nulls fill the data template and view name positions that other
            // CreateQueryOptions calls use. The view name is set on the next line instead.
            var options = CreateQueryOptions(context, null, null, ServiceDataOptions.includebeforeaftersave);
            options.ViewName = $"{ApplicationInfo.ApplicationViewFolder}MenuTemplate";

            return await GetService(context).GetExtraMenuTemplatesAsync(options);
        }
    }
}
