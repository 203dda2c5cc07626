/*
 * Searches the dish configuration service with a caller-supplied criteria string and returns the
 * matching dishes as an ExchangeCollection. ExecuteCallAsync requests all fields and uses the dish
 * selection view.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IDishConfigurationServiceAsync), "GetDishesAsync")]
    public class GetDishesServiceCallDefinition : HasCollectionServiceCallDefinition<IDishConfigurationServiceAsync>
    {
        /// <summary>
        /// Passed to the service exactly as given. It is not trimmed here, and null or empty values
        /// are not rejected.
        /// </summary>
        private string _searchCriteria;

        protected override string ResultClassId => "NUT_DISH";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Gui;

        public GetDishesServiceCallDefinition(string searchCriteria)
        {
            _searchCriteria = searchCriteria;
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, dataOptions: ServiceDataOptions.IncludeAllFields);
            // The view name is the folder joined to DishForSelection by plain concatenation.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "DishForSelection";

            // The task is not awaited, so the caller's await surfaces any service fault.
            return GetService(context).GetDishesAsync(_searchCriteria, options);
        }
    }
}
