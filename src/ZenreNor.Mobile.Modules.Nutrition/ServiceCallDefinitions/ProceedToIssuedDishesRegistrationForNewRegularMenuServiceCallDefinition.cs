/*
 * Opens the editable regular-menu screen for a menu that does not yet exist and moves straight on
 * to issued-dishes registration. It does not take an existing menu reference. Instead it captures
 * a date together with references to the selection type, target group, meal moment, template,
 * recurrence pattern and preparation round. ExecuteCallAsync takes its template candidates from
 * the shared NutritionCompatibility.RegularMenuForEditDatatemplates list. It then calls
 * ProceedToIssuedDishesRegistrationForNewPatientMenuAsync, the same operation the new
 * relation-menu definition uses.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ProceedToIssuedDishesRegistrationForNewPatientMenuAsync))]
    class ProceedToIssuedDishesRegistrationForNewRegularMenuServiceCallDefinition
        : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        /// <summary>
        /// A DateTime is a value type, so the date is copied at construction. The dish list, by
        /// contrast, is kept as a reference.
        /// </summary>
        private readonly DateTime _date;

        private readonly List<OrderedDish> _orderedDishes;

        private readonly bool _noMealOrdered;

        private readonly HiXObjectReference _menuSelectionType;

        private readonly HiXObjectReference _menuTargetGroup;

        private readonly HiXObjectReference _mealMoment;

        private readonly HiXObjectReference _menuTemplate;

        private readonly HiXObjectReference _recurrencePattern;

        private readonly HiXObjectReference _preparationRound;

        protected override string ResultClassId
        {
            get
            {
                // The existing-menu regular definition uses the same result class, so the new-menu
                // and existing-menu flows end in the same kind of result.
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

        /// <summary>
        /// The parameter order, with the selection type second and the dishes third, differs from
        /// the field order. The service call follows the parameter order, not the field order.
        /// </summary>
        public ProceedToIssuedDishesRegistrationForNewRegularMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern, HiXObjectReference preparationRound)
        {
            _date = date;
            _menuSelectionType = menuSelectionType;
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
            _preparationRound = preparationRound;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, null, null, default);
            // This list is shared with the existing-menu regular definition, so editing it changes
            // which template both screens load.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RegularMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";
            options.EditableObjects = true;
            // The references are passed positionally, and several of them share the type
            // HiXObjectReference. Swapping two of them would still compile.
            return await GetService(context).ProceedToIssuedDishesRegistrationForNewPatientMenuAsync(_date, _menuSelectionType, _orderedDishes, _noMealOrdered, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, _preparationRound, options);
        }
    }
}
