/*
 * Requests issued dish registration for a new custom menu from IPatientMenuServiceAsync. The
 * inputs are a date, a menu selection type, ordered dishes, a no-meal flag, and references for
 * target group, meal moment, template, recurrence pattern and preparation round. The constructor
 * only copies these into fields. ExecuteCallAsync prepares editable view options for the custom
 * menu edit view and passes everything to ProceedToIssuedDishesRegistrationForNewPatientMenuAsync,
 * the same operation the new birthday menu uses. The ExchangeObject the service returns is handed
 * back as is.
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
    /// Shares its required operation with the birthday definition; only the template, view and
    /// result class id differ.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ProceedToIssuedDishesRegistrationForNewPatientMenuAsync))]
    internal class ProceedToIssuedDishesRegistrationForNewCustomMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private DateTime _date;
        /// <summary>
        /// The caller's list object is kept, so its contents at execution time are what the service
        /// receives.
        /// </summary>
        private List<OrderedDish> _orderedDishes;
        /// <summary>
        /// Forwarded as is, with no check against _orderedDishes here.
        /// </summary>
        private bool _noMealOrdered;
        private HiXObjectReference _menuSelectionType;
        private HiXObjectReference _menuTargetGroup;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _menuTemplate;
        private HiXObjectReference _recurrencePattern;
        /// <summary>
        /// Six reference fields of the same type; nothing here validates them, so null or mixed-up
        /// references reach the service unchanged.
        /// </summary>
        private HiXObjectReference _preparationRound;

        /// <summary>
        /// Same result class id as the consumed-dishes custom menu definition.
        /// </summary>
        protected override string ResultClassId => "NUT_CUSTOMMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Background;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        public ProceedToIssuedDishesRegistrationForNewCustomMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, 
                                                                                               List<OrderedDish> orderedDishes, bool noMealOrdered, 
                                                                                               HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, 
                                                                                               HiXObjectReference recurrencePattern, HiXObjectReference preparationRound)
        {
            // Each parameter is assigned to its own field with no checks or defaults.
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
            ServiceViewOptions options = CreateViewOptions(context);

            // Inline candidate names, newest first. They match the consumed-dishes custom
            // definition's list and must be updated together with it.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync("CustomMenuForEditDataTemplateV5", 
                                                                                   "CustomMenuForEditDataTemplateV4", 
                                                                                   "CustomMenuForEditDataTemplateV3", 
                                                                                   "CustomMenuForEditDataTemplateV2", 
                                                                                   "CustomMenuForEditDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";
            // Objects in the returned result are requested as editable, in keeping with the edit
            // view named above.
            options.EditableObjects = true;

            // Arguments are positional, and several share the HiXObjectReference type, so a
            // reordering here would compile but send the wrong reference to each slot.
            return await GetService(context).ProceedToIssuedDishesRegistrationForNewPatientMenuAsync(_date, _menuSelectionType, _orderedDishes, _noMealOrdered, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, _preparationRound, options);
        }
    }
}
