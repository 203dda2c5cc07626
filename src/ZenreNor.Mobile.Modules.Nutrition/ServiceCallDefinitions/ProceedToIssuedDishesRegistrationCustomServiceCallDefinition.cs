/*
 * Starts the editable custom-menu screen for an existing patient menu that is moving on to
 * issued-dishes registration. The constructor captures the menu, ordered dishes, no-meal flag and
 * preparation round. ExecuteCallAsync builds view options with a versioned data template, a view
 * path and editable objects. It then forwards everything to
 * ProceedToIssuedDishesRegistrationAsync. The service contract and the call shape are the same as
 * the birthday and regular definitions; only the template list, view name and result class differ.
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
    /// This uses the same operation as the birthday, regular and relation definitions, so a change
    /// to its signature affects all four.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ProceedToIssuedDishesRegistrationAsync))]
    class ProceedToIssuedDishesRegistrationCustomServiceCallDefinition
        : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        private readonly HiXObjectReference _patientMenu;

        private readonly List<OrderedDish> _orderedDishes;

        private readonly bool _noMealOrdered;

        private readonly HiXObjectReference _preparationRound;

        protected override string ResultClassId
        {
            get
            {
                // This identifier is not shared with any other definition in this set.
                return "NUT_CUSTOMMENU";
            }
        }

        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.Module;
            }
        }

        public ProceedToIssuedDishesRegistrationCustomServiceCallDefinition(HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, HiXObjectReference preparationRound)
        {
            _patientMenu = patientMenu;
            // The list is stored by reference, so later changes made by the caller are visible
            // when the call executes.
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _preparationRound = preparationRound;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, null, null, default);
            // The names run newest first with the unversioned name last, the same way as the
            // birthday list, so a new version belongs at the top.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[]{
                "CustomMenuForEditDataTemplateV5",
                "CustomMenuForEditDataTemplateV4",
                "CustomMenuForEditDataTemplateV3",
                "CustomMenuForEditDataTemplateV2",
                "CustomMenuForEditDataTemplate",
            });
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";
            options.EditableObjects = true;
            // Arguments follow the contract's order. The options, set just above, go last.
            return await GetService(context).ProceedToIssuedDishesRegistrationAsync(_patientMenu, _orderedDishes, _noMealOrdered, _preparationRound, options);
        }
    }
}
