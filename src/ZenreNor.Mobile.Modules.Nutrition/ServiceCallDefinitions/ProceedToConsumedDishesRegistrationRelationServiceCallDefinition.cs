/*
 * Moves a relation menu on to consumed dish registration through IPatientMenuServiceAsync. The
 * menu reference and issued dishes are captured when the object is built. ExecuteCallAsync sets
 * the relation menu edit template and view on fresh view options before calling the service, whose
 * ExchangeObject it returns.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;

using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ProceedToConsumedDishesRegistrationAsync))]
    internal class ProceedToConsumedDishesRegistrationRelationServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private HiXObjectReference _patientMenu;
        /// <summary>
        /// A reference to the caller's list, so it must not be cleared before the call executes if
        /// those dishes are to be sent.
        /// </summary>
        private List<IssuedDish> _issuedDishes;

        protected override string ResultClassId => "NUT_RELATIONMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Background;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        public ProceedToConsumedDishesRegistrationRelationServiceCallDefinition(HiXObjectReference patientMenu, List<IssuedDish> issuedDishes)
        {
            _patientMenu = patientMenu;
            _issuedDishes = issuedDishes;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);

            // Template candidates come from
            // NutritionCompatibility.RelationMenuForEditDatatemplates, so the relation menu and
            // regular menu lists are kept apart.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RelationMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RelationMenuForEdit";
            options.EditableObjects = true;

            // Menu and dishes are forwarded unchanged, and the options are filled in above.
            return await GetService(context).ProceedToConsumedDishesRegistrationAsync(_patientMenu, _issuedDishes, options);
        }
    }
}
