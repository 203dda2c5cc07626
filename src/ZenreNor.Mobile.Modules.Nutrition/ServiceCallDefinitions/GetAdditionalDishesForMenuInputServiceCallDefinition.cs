/*
 * Fetches the dishes that can be added on top of a given menu template and returns them as an
 * ExchangeCollection. The template reference is stored at construction. ExecuteCallAsync requests
 * all fields and uses the dish selection view, the same view GetDishesServiceCallDefinition uses.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IDishConfigurationServiceAsync), "GetAdditionalDishesForMenuInputAsync")]
    public class GetAdditionalDishesForMenuInputServiceCallDefinition : HasCollectionServiceCallDefinition<IDishConfigurationServiceAsync>
    {
        /// <summary>
        /// Written only by the constructor and sent to the service unchanged.
        /// </summary>
        HiXObjectReference _menuTempalateId;

        protected override string ResultClassId => "NUT_DISH";
        /// <summary>
        /// This is the only definition in this group that overrides CacheMode, and it sets NoCache.
        /// </summary>
        protected override ServiceCallDefinitionCacheMode CacheMode => ServiceCallDefinitionCacheMode.NoCache;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Gui;

        public GetAdditionalDishesForMenuInputServiceCallDefinition(HiXObjectReference menuTemplateId)
        {
            _menuTempalateId = menuTemplateId;
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, dataOptions: ServiceDataOptions.IncludeAllFields);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "DishForSelection";

            // Returned without await, so the caller sees the service task directly.
            return GetService(context).GetAdditionalDishesForMenuInputAsync(_menuTempalateId, options);
        }
    }
}
