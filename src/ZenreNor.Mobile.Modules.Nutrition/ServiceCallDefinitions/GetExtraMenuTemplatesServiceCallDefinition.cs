/*
 * Loads the extra menu templates as an ExchangeCollection, taking no input at construction. Every
 * call requests all fields, the menu template data template and the MenuTemplate view. Apart from
 * the service operation, it matches GetCustomMenuTemplatesServiceCallDefinition.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IMenuConfigurationServiceAsync), nameof(IMenuConfigurationServiceAsync.GetExtraMenuTemplatesAsync))]
    internal sealed class GetExtraMenuTemplatesServiceCallDefinition : HasCollectionServiceCallDefinition<IMenuConfigurationServiceAsync>
    {
        protected override string ResultClassId => "NUT_MENUTEMPLATE";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Gui;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, dataOptions: ServiceDataOptions.IncludeAllFields);
            // These assignments override the template and view that CreateQueryOptions may have
            // set.
            queryOptions.DataTemplate = "MenuTemplateDataTemplate";
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "MenuTemplate";


            // Awaited in an async method, so any exception comes back through this method's task.
            return await GetService(context).GetExtraMenuTemplatesAsync(queryOptions);
        }
    }
}
