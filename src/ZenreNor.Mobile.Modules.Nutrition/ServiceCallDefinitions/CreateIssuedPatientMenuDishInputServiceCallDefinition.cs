/*
 * Sends one IssuedDish to the patient menu dish input service and returns a single ExchangeObject.
 * The dish is stored at construction. ExecuteCallAsync builds view options that request all fields
 * and points them at the issued-dish details view.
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

    [RequiresHasOperation(typeof(IPatientMenuDishInputServiceAsync), "CreateIssuedPatientMenuDishInputAsync")]
    public class CreateIssuedPatientMenuDishInputServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuDishInputServiceAsync>
    {
        /// <summary>
        /// Kept by reference and handed to the service as it is, with no check for null.
        /// </summary>
        private IssuedDish _issuedDish;

        protected override string ResultClassId => "NUT_PMD_INPUT";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;

        public CreateIssuedPatientMenuDishInputServiceCallDefinition(IssuedDish issuedDish)
        {
            _issuedDish = issuedDish;
        }

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // View options are used here, not query options, because the call returns one object
            // rather than a collection. No data template is set.
            var options = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.IncludeAllFields);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "IssuedPatientMenuDishInputDetails";

            // Returned without await, so the caller sees the service task directly.
            return GetService(context).CreateIssuedPatientMenuDishInputAsync(_issuedDish, options);
        }
    }
}
