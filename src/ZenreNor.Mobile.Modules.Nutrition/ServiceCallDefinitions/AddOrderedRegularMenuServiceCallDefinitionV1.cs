/*
 * Adds an ordered regular menu through the patient menu service and returns the resulting exchange
 * object. The constructor captures the order details, and ExecuteCallAsync sends them unchanged to
 * AddOrderedPatientMenuAsync together with view options. Those options carry a regular menu edit
 * template picked by the version checker and the regular menu edit view. The call is read-write
 * and is tagged with the regular menu class id.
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
    public class AddOrderedRegularMenuServiceCallDefinitionV1 : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private readonly DateTime _date;
        /// <summary>
        /// The caller's list instance itself is kept, so later edits to it before execution are
        /// included in the request.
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
        /// The same class id is returned by the definition that applies a fixed calendar menu to a
        /// regular menu.
        /// </summary>
        protected override string ResultClassId => "NUT_REGULARMENU";
        /// <summary>
        /// Read-write, since the call adds an order.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ReadWrite;
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllClientActionsForMenu;

        public AddOrderedRegularMenuServiceCallDefinitionV1(DateTime date, HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered,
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
            // Five candidates, newest first from V5 down to the unversioned name, and the version
            // checker's result becomes the template. The fixed calendar menu definition for
            // regular menus lists candidates only from V4 down.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync("RegularMenuForEditDataTemplateV5",
                                                                                   "RegularMenuForEditDataTemplateV4",
                                                                                   "RegularMenuForEditDataTemplateV3",
                                                                                   "RegularMenuForEditDataTemplateV2",
                                                                                   "RegularMenuForEditDataTemplate");
            // Uses the regular menu edit view inside the application view folder.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";
            // Argument order matches the constructor, with the options appended last.
            return await GetService(context).AddOrderedPatientMenuAsync(_date, _menuSelectionType, _orderedDishes, _noMealOrdered, _isChecked, _menuTargetGroup,
                                                                        _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
