/*
 * Fetches the orderable custom menu templates from the menu configuration service as a collection
 * of NUT_MENUTEMPLATE objects, rendered through the MenuTemplate view. The constructor takes no
 * arguments, so every instance makes the same request. The call context is the only input: it goes
 * to CreateQueryOptions and to GetService.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMenuConfigurationServiceAsync), "GetCustomMenuTemplatesAsync")]
    internal sealed class GetCustomMenuTemplatesServiceCallDefinitionV1 :
        HasCollectionServiceCallDefinition<IMenuConfigurationServiceAsync>
    {
        protected override string ResultClassId { get; } = "NUT_MENUTEMPLATE";

        /// <summary>
        /// This property has no initializer, so it stays at the enum's default value, unlike the
        /// definitions that write menus and set Update.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.BestEffort;

        /// <summary>
        /// Roept de GetCustomMenuTemplates service call aan.De service wordt gebruikt om alle bestelbare menus voor de context te halen.(Geen menu's doelgroep menu's overslaan)
        /// </summary>
        public GetCustomMenuTemplatesServiceCallDefinitionV1()
        {
        }

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, null, null, ServiceDataOptions.includebeforeaftersave);
            options.ViewName = $"{ApplicationInfo.ApplicationViewFolder}MenuTemplate";

            return await GetService(context).GetCustomMenuTemplatesAsync(options);
        }
    }
}
