/*
 * Posts one OrderedDish to the patient menu dish input service and gets back a single
 * ExchangeObject. The dish is captured in the constructor. ExecuteCallAsync requests all fields
 * through view options and names the ordered-dish details view.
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

    [RequiresHasOperation(typeof(IPatientMenuDishInputServiceAsync), "CreateOrderedPatientMenuDishInputAsync")]
    public class CreateOrderedPatientMenuDishInputServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuDishInputServiceAsync>
    {
        /// <summary>
        /// Forwarded to the service as given, with no null check.
        /// </summary>
        private OrderedDish _orderedDish;

        protected override string ResultClassId => "NUT_PMD_INPUT";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;

        public CreateOrderedPatientMenuDishInputServiceCallDefinition(OrderedDish orderedDish)
        {
            _orderedDish = orderedDish;
        }

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // View options suit this call because it returns one object, not a collection. No data
            // template is set on them.
            var options = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.IncludeAllFields);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "OrderedPatientMenuDishInputDetails";

            // Not awaited here, so the caller awaits the service task itself.
            return GetService(context).CreateOrderedPatientMenuDishInputAsync(_orderedDish, options);
        }
    }
}
