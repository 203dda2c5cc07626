/*
 * Loads the custom menu templates as an ExchangeCollection. It takes no constructor input. Every
 * request is the same: all fields, the menu template data template and the MenuTemplate view.
 * Apart from the service operation it calls, it matches GetExtraMenuTemplatesServiceCallDefinition
 * line for line.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IMenuConfigurationServiceAsync), nameof(IMenuConfigurationServiceAsync.GetCustomMenuTemplatesAsync))]
    internal sealed class GetCustomMenuTemplatesServiceCallDefinition : HasCollectionServiceCallDefinition<IMenuConfigurationServiceAsync>
    {
        protected override string ResultClassId => "NUT_MENUTEMPLATE";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Gui;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, dataOptions: ServiceDataOptions.IncludeAllFields);
            // Set after CreateQueryOptions, so this template overrides whatever that helper chose.
            queryOptions.DataTemplate = "MenuTemplateDataTemplate";
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "MenuTemplate";

            // Awaited inside an async method, so faults propagate through this method's task.
            return await GetService(context).GetCustomMenuTemplatesAsync(queryOptions);
        }
    }
}
