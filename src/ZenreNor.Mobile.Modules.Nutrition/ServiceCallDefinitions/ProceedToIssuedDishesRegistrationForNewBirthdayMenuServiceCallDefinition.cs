/*
 * Asks IPatientMenuServiceAsync to start issued dish registration for a new birthday menu that
 * does not exist yet. It is built from a date, ordered dishes and several references describing
 * the menu, not from an existing menu reference. All constructor arguments are stored unchanged.
 * ExecuteCallAsync creates view options from the context, sets the same birthday edit template
 * candidates and view as the consumed-dishes birthday definition, and passes the stored values
 * plus options to ProceedToIssuedDishesRegistrationForNewPatientMenuAsync.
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
    /// Declares a dependency on the new-patient-menu operation, which the custom menu definition
    /// shares.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ProceedToIssuedDishesRegistrationForNewPatientMenuAsync))]
    internal class ProceedToIssuedDishesRegistrationForNewBirthdayMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// Stored as given; no time-of-day trimming or time zone conversion is done here.
        /// </summary>
        private DateTime _date;
        /// <summary>
        /// Holds the caller's list instance rather than a copy.
        /// </summary>
        private List<OrderedDish> _orderedDishes;
        /// <summary>
        /// Sent alongside _orderedDishes without any check here that the two agree.
        /// </summary>
        private bool _noMealOrdered;
        private HiXObjectReference _menuSelectionType;
        private HiXObjectReference _menuTargetGroup;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _menuTemplate;
        private HiXObjectReference _recurrencePattern;
        /// <summary>
        /// Fields are declared in a different order than the constructor parameters. The service
        /// call below uses the constructor order, so that order is the one that matters.
        /// </summary>
        private HiXObjectReference _preparationRound;

        /// <summary>
        /// Uses the same result class id as the consumed-dishes birthday definition.
        /// </summary>
        protected override string ResultClassId => "NUT_BIRTHDAYMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Background;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        public ProceedToIssuedDishesRegistrationForNewBirthdayMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern, HiXObjectReference preparationRound)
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
            ServiceViewOptions options = CreateViewOptions(context);

            // Candidate template names from V5 down to the unversioned one. Because these are
            // inline, they must be kept in step with the other birthday definition by hand.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync("BirthdayMenuForEditDataTemplateV5", 
                                                                                   "BirthdayMenuForEditDataTemplateV4", 
                                                                                   "BirthdayMenuForEditDataTemplateV3", 
                                                                                   "BirthdayMenuForEditDataTemplateV2", 
                                                                                   "BirthdayMenuForEditDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";
            options.EditableObjects = true;

            // Ten positional arguments. _menuSelectionType comes second, after _date and before
            // _orderedDishes, matching the constructor. Swapping two HiXObjectReference arguments
            // would still compile, so the order needs care.
            return await GetService(context).ProceedToIssuedDishesRegistrationForNewPatientMenuAsync(_date, _menuSelectionType, _orderedDishes, _noMealOrdered, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, _preparationRound, options);
        }
    }
}
