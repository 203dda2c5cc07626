/*
 * Adds an ordered custom menu through the same patient menu operation as the birthday and regular
 * menu definitions. Each constructor argument is kept in a readonly field. ExecuteCallAsync then
 * prepares view options, lets the version checker settle the custom menu edit template, points at
 * the custom menu edit view, and forwards everything to AddOrderedPatientMenuAsync. Only the class
 * id, template names and view name distinguish this class from its siblings.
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
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.AddOrderedPatientMenuAsync))]
    public class AddOrderedCustomMenuServiceCallDefinitionV1 : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private readonly DateTime _date;
        /// <summary>
        /// Stored by reference, so the dish list seen at call time is the caller's list in whatever
        /// state it is then.
        /// </summary>
        private readonly List<OrderedDish> _orderedDishes;
        private readonly bool _noMealOrdered;
        private readonly bool _isChecked;
        private readonly HiXObjectReference _menuSelectionType;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;

        /// <summary>
        /// The custom menu class id attached to the result. It is the only value, besides the
        /// template and view names, that separates this call from the birthday and regular
        /// variants.
        /// </summary>
        protected override string ResultClassId => "NUT_CUSTOMMENU";
        /// <summary>
        /// Marked read-write because the operation adds data.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ReadWrite;
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllClientActionsForMenu;

        public AddOrderedCustomMenuServiceCallDefinitionV1(DateTime date, HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered,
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
            // Names are ordered from V4 to the unversioned template, and the version checker's
            // result is used as the data template.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync("CustomMenuForEditDataTemplateV4",
                                                                                   "CustomMenuForEditDataTemplateV3",
                                                                                   "CustomMenuForEditDataTemplateV2",
                                                                                   "CustomMenuForEditDataTemplate");
            // Uses the custom menu edit view inside the application view folder.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";
            // The stored values are forwarded in constructor order, followed by the prepared
            // options.
            return await GetService(context).AddOrderedPatientMenuAsync(_date, _menuSelectionType, _orderedDishes, _noMealOrdered, _isChecked, _menuTargetGroup,
                                                                        _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
