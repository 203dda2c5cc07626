/*
 * Opens the editable regular-menu screen for an existing patient menu and moves it on to
 * issued-dishes registration. The constructor stores the menu, dishes, no-meal flag and
 * preparation round. ExecuteCallAsync resolves the template from the shared regular-menu list,
 * sets the view path and editable objects, and calls ProceedToIssuedDishesRegistrationAsync.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// The attribute names the same operation used by the birthday, custom and relation
    /// definitions.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ProceedToIssuedDishesRegistrationAsync))]
    class ProceedToIssuedDishesRegistrationRegularServiceCallDefinition
        : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        private readonly HiXObjectReference _patientMenu;

        private readonly List<OrderedDish> _orderedDishes;

        private readonly bool _noMealOrdered;

        private readonly HiXObjectReference _preparationRound;

        protected override string ResultClassId
        {
            get
            {
                // This identifier matches the new-regular-menu definition.
                return "NUT_REGULARMENU";
            }
        }

        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.Module;
            }
        }

        public ProceedToIssuedDishesRegistrationRegularServiceCallDefinition(HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, HiXObjectReference preparationRound)
        {
            _patientMenu = patientMenu;
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _preparationRound = preparationRound;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, null, null, default);
            // The list is shared with the new regular-menu definition, so edits to it affect both.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RegularMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";
            options.EditableObjects = true;
            // The options object is passed last, after every property on it has been set.
            return await GetService(context).ProceedToIssuedDishesRegistrationAsync(_patientMenu, _orderedDishes, _noMealOrdered, _preparationRound, options);
        }
    }
}
