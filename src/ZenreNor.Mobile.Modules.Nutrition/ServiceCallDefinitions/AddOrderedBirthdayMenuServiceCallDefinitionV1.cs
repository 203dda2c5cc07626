/*
 * Adds an ordered birthday menu through the patient menu service and returns the resulting
 * exchange object. The constructor stores each order value in a readonly field. When
 * ExecuteCallAsync runs, it builds view options from the call context, sets a data template chosen
 * by the version checker, sets the edit view name, and passes the stored values to
 * AddOrderedPatientMenuAsync unchanged. The call is marked read-write, and its result carries the
 * birthday menu class id.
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
    /// Ties this definition to AddOrderedPatientMenuAsync. The custom and regular menu definitions
    /// call the same operation and differ only in class id, templates and view.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.AddOrderedPatientMenuAsync))]
    public class AddOrderedBirthdayMenuServiceCallDefinitionV1 : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private readonly DateTime _date;
        /// <summary>
        /// Keeps the caller's list reference rather than a copy, so any changes made to that list
        /// before the call runs are what get sent.
        /// </summary>
        private readonly List<OrderedDish> _orderedDishes;
        private readonly bool _noMealOrdered;
        private readonly bool _isChecked;
        private readonly HiXObjectReference _menuSelectionType;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;

        protected override string ResultClassId => "NUT_BIRTHDAYMENU";
        /// <summary>
        /// ReadWrite because this call adds an ordered menu instead of only reading, unlike the
        /// lookups in this module.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ReadWrite;
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllClientActionsForMenu;

        public AddOrderedBirthdayMenuServiceCallDefinitionV1(DateTime date, HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered,
                                                             bool isChecked, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment,
                                                             HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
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
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);
            // Candidate template names go in newest first, from V4 down to the unversioned name,
            // and the awaited result becomes the data template. A newer template belongs at the
            // front to keep that order.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync("BirthdayMenuForEditDataTemplateV4",
                                                                                   "BirthdayMenuForEditDataTemplateV3",
                                                                                   "BirthdayMenuForEditDataTemplateV2",
                                                                                   "BirthdayMenuForEditDataTemplate");
            // Plain concatenation with no separator inserted between the folder prefix and the
            // view name.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";
            // Values are passed in the same order the constructor takes them, with the view
            // options last.
            return await GetService(context).AddOrderedPatientMenuAsync(_date, _menuSelectionType, _orderedDishes, _noMealOrdered, _isChecked, _menuTargetGroup,
                                                                        _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
