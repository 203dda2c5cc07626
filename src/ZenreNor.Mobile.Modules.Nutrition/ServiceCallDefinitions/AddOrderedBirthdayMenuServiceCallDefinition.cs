/*
 * Places an ordered birthday menu through the patient-menu operation AddOrderedPatientMenu2Async
 * and returns the exchange object that the service produces. The constructor captures the date,
 * the selection type, the ordered dishes, two flags and five further references. ExecuteCallAsync
 * builds view options from the context, picks a birthday data template from an explicit version
 * list and sets the BirthdayMenuForEdit view. It then hands all ten values plus the options to the
 * service. The regular, relation and custom definitions call this same operation with identical
 * arguments and differ only in result class, template and view.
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
    /// The operation string must stay equal to the method awaited in ExecuteCallAsync, since the
    /// compiler does not connect the two.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), "AddOrderedPatientMenu2Async")]
    public class AddOrderedBirthdayMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        protected override string ResultClassId => "NUT_BIRTHDAYMENU";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medium;
        /// <summary>
        /// The property is initialised once to WriteOnly and has no setter, so every instance
        /// reports the same mode.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.WriteOnly;

        /// <summary>
        /// The orderedDishes list is stored by reference rather than copied. Dishes that the caller
        /// adds or removes after construction are therefore sent when the call runs.
        /// </summary>
        public AddOrderedBirthdayMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern, HiXObjectReference preparationRound)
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
            // The candidates are listed from the V5 name down to the unversioned name, and the
            // versioner's result becomes the options' data template. Unlike the regular and
            // relation definitions, this list is written inline rather than taken from
            // NutritionCompatibility.
            options.DataTemplate = await this.VersionChecker.DataTemplateVersionerAsync("BirthdayMenuForEditDataTemplateV5", "BirthdayMenuForEditDataTemplateV4", "BirthdayMenuForEditDataTemplateV3", "BirthdayMenuForEditDataTemplateV2", "BirthdayMenuForEditDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";

            // The argument order must follow the service signature exactly. Several neighbouring
            // parameters share a type, such as the two bools and the HiXObjectReference run, so
            // swapping two of them would still compile.
            return await GetService(context).AddOrderedPatientMenu2Async(_date, _menuSelectionType, _orderedDishes, _noMealOrdered, _isChecked, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, _preparationRound, options);
        }

        /// <summary>
        /// These fields are read-only, but the list field still points at the caller's list object.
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
