/*
 * Starts the editable birthday-menu screen that moves an existing patient menu on to issued-dishes
 * registration. The constructor stores the menu, the ordered dishes, the no-meal flag and the
 * preparation round. ExecuteCallAsync fills view options with a versioned data template, the view
 * path and editable objects. It then passes the stored values and those options to
 * ProceedToIssuedDishesRegistrationAsync on IPatientMenuServiceAsync and returns the
 * ExchangeObject that call produces.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// The attribute names the operation that ExecuteCallAsync invokes through nameof, so renaming
    /// that contract method breaks compilation here as well as at the call.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ProceedToIssuedDishesRegistrationAsync))]
    class ProceedToIssuedDishesRegistrationBirthdayServiceCallDefinition
        : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        private readonly HiXObjectReference _patientMenu;

        /// <summary>
        /// Holds the caller's list reference, not a copy, so dishes added or removed before
        /// execution reach the service.
        /// </summary>
        private readonly List<OrderedDish> _orderedDishes;

        private readonly bool _noMealOrdered;

        private readonly HiXObjectReference _preparationRound;

        protected override string ResultClassId
        {
            get
            {
                // The birthday return definition uses this same identifier.
                return "NUT_BIRTHDAYMENU";
            }
        }

        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.Module;
            }
        }

        public ProceedToIssuedDishesRegistrationBirthdayServiceCallDefinition(HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, HiXObjectReference preparationRound)
        {
            _patientMenu = patientMenu;
            // The constructor checks nothing, so null references and an empty dish list pass
            // through to the service unchanged.
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _preparationRound = preparationRound;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The options object must be fully set before the service call, which takes it as its
            // last argument.
            var options = CreateViewOptions(context, null, null, default);
            // Candidates are listed newest first, with the unversioned name last as the oldest. The
            // same list is repeated in the definition that reopens a birthday menu, so keep both in
            // step when adding a version.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[]{
                "BirthdayMenuForEditDataTemplateV5",
                "BirthdayMenuForEditDataTemplateV4",
                "BirthdayMenuForEditDataTemplateV3",
                "BirthdayMenuForEditDataTemplateV2",
                "BirthdayMenuForEditDataTemplate",
            });
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";
            options.EditableObjects = true;
            return await GetService(context).ProceedToIssuedDishesRegistrationAsync(_patientMenu, _orderedDishes, _noMealOrdered, _preparationRound, options);
        }
    }
}
