/*
 * Creates an issued regular menu for one date through the patient menu service, using the same
 * operation and the same arguments as the custom and relation variants. It returns the result in
 * the regular-menu edit view. The constructor stores the request values. ExecuteCallAsync fills in
 * the view options and makes the one service call. Unlike the custom variant, it takes its
 * template names from a list kept in NutritionCompatibility, and it also declares that it needs
 * the base regular-menu data template.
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
    /// Two attributes apply here. The first names the operation that ExecuteCallAsync invokes. The
    /// second names the unversioned regular-menu data template, which should stay consistent with
    /// the list that the versioner receives.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), @"AddIssuedPatientMenuAsync")]
	[RequiresHasDataTemplate(@"RegularMenuForEditDataTemplate")]
    public class AddIssuedRegularMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        protected override string ResultClassId => @"NUT_REGULARMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.View;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Update;

        private readonly DateTime _date;
        /// <summary>
        /// The reference is held as is, so the dishes sent are whatever the list contains when
        /// execution happens.
        /// </summary>
        private readonly List<IssuedDish> _issuedDishes;
        private readonly bool _isIssuedDishesApproved;
        private readonly HiXObjectReference _menuSelectionType;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;

        public AddIssuedRegularMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
        {
            _date = date;
            _menuSelectionType = menuSelectionType;
            _issuedDishes = issuedDishes;
            _isIssuedDishesApproved = isIssuedDishesApproved;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // The candidate names come from NutritionCompatibility, so supported template versions
            // are changed there rather than in this class.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RegularMenuForEditDatatemplates);
            // The folder string is used as given with no separator inserted, so it needs its own
            // trailing one.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";

            // The view options must be set before this call because they are sent with it. The
            // arguments follow the constructor's order, with options last.
            return await GetService(context).AddIssuedPatientMenuAsync(_date, _menuSelectionType, _issuedDishes, _isIssuedDishesApproved, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
