/*
 * Places an ordered regular menu through AddOrderedPatientMenu2Async on the patient-menu service
 * and returns the resulting exchange object. The constructor captures ten values. ExecuteCallAsync
 * builds view options from the context, fills in a template from
 * NutritionCompatibility.RegularMenuForEditDatatemplates and the RegularMenuForEdit view, then
 * forwards the values. It shares the NUT_REGULARMENU result class and template list with the
 * orderable, issuable consumable regular definition, but it sends dishes and flags to a different
 * operation.
 */
#region Namespace imports

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.Mobile.Modules.Nutrition.Publics;

#endregion

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// The operation is identified only by this string, so a rename of AddOrderedPatientMenu2Async
    /// must be repeated here.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), "AddOrderedPatientMenu2Async")]
    public class AddOrderedRegularMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// This is the same result class id that the orderable, issuable consumable regular-menu
        /// definition returns.
        /// </summary>
        protected override string ResultClassId => "NUT_REGULARMENU";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medium;
        /// <summary>
        /// WriteOnly is fixed at construction by the initializer, which differs from the unassigned
        /// mode in the orderable, issuable consumable definitions.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.WriteOnly;

        /// <summary>
        /// Values are stored without checks, and the dish list is shared with the caller, not
        /// copied.
        /// </summary>
        public AddOrderedRegularMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern, HiXObjectReference preparationRound)
        {
            _date = date;
            _menuSelectionType = menuSelectionType;
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _isChecked = isChecked;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
            _preparationRound = preparationRound;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = this.CreateViewOptions(context);
            // The template candidates live in NutritionCompatibility, so editing that list changes
            // both regular-menu definitions at once.
            options.DataTemplate = await this.VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RegularMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";

            // The options must be fully set before this point. The ten stored values go out in
            // constructor order, followed by the options.
            return await GetService(context).AddOrderedPatientMenu2Async(_date, _menuSelectionType, _orderedDishes, _noMealOrdered, _isChecked, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, _preparationRound, options);
        }

        /// <summary>
        /// Each field maps one-to-one onto a constructor parameter and a service argument.
        /// </summary>
        private readonly DateTime _date;
        private readonly HiXObjectReference _menuSelectionType;
        private readonly List<OrderedDish> _orderedDishes;
        private readonly bool _noMealOrdered;
        private readonly bool _isChecked;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;
        private readonly HiXObjectReference _preparationRound;
    }
}
