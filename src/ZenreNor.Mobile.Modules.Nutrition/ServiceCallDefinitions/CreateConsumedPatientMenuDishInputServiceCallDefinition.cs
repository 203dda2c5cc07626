/*
 * Builds a service call that records one consumed dish as patient menu dish input. The constructor
 * stores the ConsumedDish. ExecuteCallAsync requests view options with NoReadOnly, sets the
 * details view name, and returns the service's task for the single resulting object.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IPatientMenuDishInputServiceAsync), nameof(IPatientMenuDishInputServiceAsync.CreateConsumedPatientMenuDishInputAsync))]
    public class CreateConsumedPatientMenuDishInputServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuDishInputServiceAsync>
    {
        private ConsumedDish _consumedDish;

        protected override string ResultClassId => "NUT_PMD_INPUT";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleFacade;

        public CreateConsumedPatientMenuDishInputServiceCallDefinition(ConsumedDish consumedDish)
        {
            _consumedDish = consumedDish;
        }

        /// <summary>
        /// The method is not async, so failures in CreateViewOptions or GetService throw directly
        /// from here instead of through the returned task.
        /// </summary>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.NoReadOnly);

            // No data template is set, so the service receives whatever template CreateViewOptions
            // left on the options.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ConsumedPatientMenuDishInputDetails";

            return GetService(context).CreateConsumedPatientMenuDishInputAsync(_consumedDish, options);
        }
    }
}
