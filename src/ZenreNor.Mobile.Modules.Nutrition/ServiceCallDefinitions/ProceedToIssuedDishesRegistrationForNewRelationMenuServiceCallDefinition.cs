/*
 * Opens the editable relation-menu screen for a menu that does not exist yet and moves it on to
 * issued-dishes registration. A date and references to the selection type, target group, meal
 * moment, template, recurrence pattern and preparation round stand in for an existing menu.
 * ExecuteCallAsync loads its template candidates from
 * NutritionCompatibility.RelationMenuForEditDatatemplates and points the view at
 * RelationMenuForEdit. It then calls the same new-patient-menu operation as the new regular
 * definition. Apart from the template list, view name and result class, the two classes are alike.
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
    /// <summary>
    /// The attribute names the same operation as the new regular definition, so a signature change
    /// there affects both classes.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ProceedToIssuedDishesRegistrationForNewPatientMenuAsync))]
    class ProceedToIssuedDishesRegistrationForNewRelationMenuServiceCallDefinition
        : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        private readonly DateTime _date;

        /// <summary>
        /// The list is held by reference, and an empty list is passed on as it is. The class makes
        /// no check on it.
        /// </summary>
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
                // The existing-menu relation definition returns this same identifier.
                return "NUT_RELATIONMENU";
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
        /// The constructor's positional order (date, selection type, dishes, no-meal flag and then
        /// the other references) is the order the service expects.
        /// </summary>
        public ProceedToIssuedDishesRegistrationForNewRelationMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern, HiXObjectReference preparationRound)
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
            // The template list is shared with the existing-menu relation definition, so changing
            // it changes both screens.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RelationMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RelationMenuForEdit";
            options.EditableObjects = true;
            // HiXObjectReference arguments that are passed in the wrong position would still
            // compile, so keep them in step with the contract.
            return await GetService(context).ProceedToIssuedDishesRegistrationForNewPatientMenuAsync(_date, _menuSelectionType, _orderedDishes, _noMealOrdered, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, _preparationRound, options);
        }
    }
}
