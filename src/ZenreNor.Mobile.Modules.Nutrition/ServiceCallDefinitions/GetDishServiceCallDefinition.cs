/*
 * Fetches a single dish by its reference from the menu service and returns it as a NUT_DISH object
 * through the Dish view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// Unlike the other definitions here, it has no RequiresHasOperation attribute and does not
    /// override DataAccessMode.
    /// </summary>
    internal sealed class GetDishServiceCallDefinition : HasObjectServiceCallDefinition<IMenuServiceAsync>
    {
        private HiXObjectReference _dishId;

        protected override string ResultClassId { get; } = "NUT_DISH";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.BestEffort;

        /// <summary>
        /// De service wordt gebruikt om de dish nutritional info 
        /// </summary>
        /// <param name="dishId">De specifieke dish waarvan het voedingsgehalte moet worden opgehaald</param>
        public GetDishServiceCallDefinition(HiXObjectReference dishId)
        {
            _dishId = dishId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view name is the application view folder plus Dish. No versioned data template
            // is looked up through VersionChecker here.
            var options = CreateViewOptions(context, string.Empty, $"{ApplicationInfo.ApplicationViewFolder}Dish");
            return await GetService(context).GetDishAsync(_dishId, options);
        }
    }
}
