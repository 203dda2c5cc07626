/*
 * Starts the editable extra-menu screen and moves an existing menu on to issued-dishes
 * registration through IExtraMenuServiceAsync instead of the patient-menu service. The constructor
 * takes two flags the other definitions lack, chargePatient and resolveMenuConflicts, and takes no
 * preparation round. ExecuteCallAsync fills the view options with a versioned template, the view
 * path and editable objects. It then calls ProceedToIssuedDishesRegistrationForExtraMenuAsync and
 * returns its result.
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
    /// Both the attribute and the base class's type argument name IExtraMenuServiceAsync. Changing
    /// one without the other would require an operation that GetService does not supply.
    /// </summary>
    [RequiresHasOperation(typeof(IExtraMenuServiceAsync), nameof(IExtraMenuServiceAsync.ProceedToIssuedDishesRegistrationForExtraMenuAsync))]
    class ProceedToIssuedDishesRegistrationForExtraMenuServiceCallDefinition
        : HasObjectServiceCallDefinition<IExtraMenuServiceAsync>
    {
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        private readonly HiXObjectReference _patientMenu;

        private readonly List<OrderedDish> _orderedDishes;

        private readonly bool _noMealOrdered;

        /// <summary>
        /// Both flags are fixed when the object is built and are passed to the service as they are,
        /// with no local logic based on them.
        /// </summary>
        private readonly bool _chargePatient;

        private readonly bool _resolveMenuConflicts;

        protected override string ResultClassId
        {
            get
            {
                return "NUT_EXTRAMENU";
            }
        }

        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.Module;
            }
        }

        public ProceedToIssuedDishesRegistrationForExtraMenuServiceCallDefinition(HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool chargePatient, bool resolveMenuConflicts)
        {
            _patientMenu = patientMenu;
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _chargePatient = chargePatient;
            _resolveMenuConflicts = resolveMenuConflicts;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, null, null, default);
            // The order is newest first with the unversioned name last, the same as the other
            // inline template lists.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[]{
                    "ExtraMenuForEditDataTemplateV5",
                    "ExtraMenuForEditDataTemplateV4",
                    "ExtraMenuForEditDataTemplateV3",
                    "ExtraMenuForEditDataTemplateV2",
                    "ExtraMenuForEditDataTemplate",
            });
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ExtraMenuForEdit";
            options.EditableObjects = true;
            // chargePatient and resolveMenuConflicts come right after the no-meal flag, in the
            // same order as the constructor.
            return await GetService(context).ProceedToIssuedDishesRegistrationForExtraMenuAsync(_patientMenu, _orderedDishes, _noMealOrdered, _chargePatient, _resolveMenuConflicts, options);
        }
    }
}
