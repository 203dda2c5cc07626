/*
 * Builds and sends the request that takes a new relation menu to consumed dishes registration. It
 * mirrors the regular menu definition, differing only in class id, template list and view name.
 * ExecuteCallAsync prepares the view options and then makes one call to the patient menu service.
 */
using System;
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
    /// <summary>
    /// Four definitions in this namespace name this same patient menu operation; only the view
    /// options and ResultClassId tell the menu kinds apart.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ProceedToConsumedDishesRegistrationForNewPatientMenuAsync))]
    internal class ProceedToConsumedDishesRegistrationForNewRelationMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private DateTime _date;
        /// <summary>
        /// Kept by reference, so the list is sent as it stands when ExecuteCallAsync runs, not as
        /// it was at construction.
        /// </summary>
        private List<IssuedDish> _issuedDishes;
        private HiXObjectReference _menuSelectionType;
        private HiXObjectReference _menuTargetGroup;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _menuTemplate;
        private HiXObjectReference _recurrencePattern;

        protected override string ResultClassId => "NUT_RELATIONMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Transaction;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Update;

        public ProceedToConsumedDishesRegistrationForNewRelationMenuServiceCallDefinition(
            DateTime date,
            HiXObjectReference menuSelectionType,
            List<IssuedDish> issuedDishes,
            HiXObjectReference menuTargetGroup,
            HiXObjectReference mealMoment,
            HiXObjectReference menuTemplate,
            HiXObjectReference recurrencePattern)
        {
            _date = date;
            _issuedDishes = issuedDishes;
            _menuSelectionType = menuSelectionType;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // Shared candidate list from NutritionCompatibility;
            // UpdateOrderedRelationMenuServiceCallDefinitionV1 spells its list out inline instead.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RelationMenuForEditDatatemplates);
            // Concatenated without any separator being added between folder and view name.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RelationMenuForEdit";
            options.EditableObjects = true;

            // Any exception from the service is not caught here and reaches the caller of
            // ExecuteCallAsync.
            return await GetService(context).ProceedToConsumedDishesRegistrationForNewPatientMenuAsync(
                _date,
                _menuSelectionType,
                _issuedDishes,
                _menuTargetGroup,
                _mealMoment,
                _menuTemplate,
                _recurrencePattern,
                options);
        }
    }
}
