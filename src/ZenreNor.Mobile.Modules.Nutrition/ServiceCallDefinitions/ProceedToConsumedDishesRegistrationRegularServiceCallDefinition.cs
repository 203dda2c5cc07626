/*
 * Moves a regular menu on to consumed dish registration via IPatientMenuServiceAsync. It keeps the
 * menu reference and issued dishes from construction. When executed, it prepares editable view
 * options for the regular menu edit view and returns the service's ExchangeObject.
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
    internal class ProceedToConsumedDishesRegistrationRegularServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private HiXObjectReference _patientMenu;
        /// <summary>
        /// The caller's list object itself is kept, so mutations before execution reach the
        /// service.
        /// </summary>
        private List<IssuedDish> _issuedDishes;

        protected override string ResultClassId => "NUT_REGULARMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Background;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        public ProceedToConsumedDishesRegistrationRegularServiceCallDefinition(HiXObjectReference patientMenu, List<IssuedDish> issuedDishes)
        {
            _patientMenu = patientMenu;
            _issuedDishes = issuedDishes;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);

            // Unlike the birthday, custom and extra definitions, the candidate template names come
            // from the shared NutritionCompatibility list instead of inline literals, so adding a
            // template version means changing that list.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RegularMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";
            options.EditableObjects = true;

            // The same service operation as the birthday and custom definitions; only the options
            // differ.
            return await GetService(context).ProceedToConsumedDishesRegistrationAsync(_patientMenu, _issuedDishes, options);
        }
    }
}
