/*
 * Builds and sends the request that takes a new regular menu to consumed dishes registration
 * through the patient menu service. ExecuteCallAsync forwards the stored constructor inputs with
 * view options whose template comes from a shared compatibility list rather than an inline array.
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
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ProceedToConsumedDishesRegistrationForNewPatientMenuAsync))]
    internal class ProceedToConsumedDishesRegistrationForNewRegularMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private DateTime _date;
        private List<IssuedDish> _issuedDishes;
        private HiXObjectReference _menuSelectionType;
        private HiXObjectReference _menuTargetGroup;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _menuTemplate;
        private HiXObjectReference _recurrencePattern;

        /// <summary>
        /// Also the class id of UpdateOrderedRegularMenuServiceCallDefinitionV1.
        /// </summary>
        protected override string ResultClassId => "NUT_REGULARMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Transaction;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Update;

        /// <summary>
        /// menuSelectionType comes before issuedDishes here and in the service call; swapping two
        /// of the HiXObjectReference arguments would still compile, so the order needs care.
        /// </summary>
        public ProceedToConsumedDishesRegistrationForNewRegularMenuServiceCallDefinition(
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
            // Takes its candidates from NutritionCompatibility, while
            // UpdateOrderedRegularMenuServiceCallDefinitionV1 keeps an inline list, so editing one
            // list does not change the other.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RegularMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";
            // Edit mode for the returned objects, as in the other proceed definitions.
            options.EditableObjects = true;

            // All seven stored values plus the options go to the shared patient menu operation; in
            // this class the regular menu case is marked only by template, view and class id.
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
