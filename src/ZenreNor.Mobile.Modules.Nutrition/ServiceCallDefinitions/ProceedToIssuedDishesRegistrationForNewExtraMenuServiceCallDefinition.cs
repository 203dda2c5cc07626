/*
 * Starts issued dish registration for a new extra menu through IExtraMenuServiceAsync. Unlike the
 * new birthday and custom definitions, it takes no menu selection type or preparation round.
 * Instead it carries a charge-patient flag and a resolve-menu-conflicts flag. The constructor
 * stores the values unchanged. ExecuteCallAsync adds editable view options for the extra menu edit
 * view and calls ProceedToIssuedDishesRegistrationForNewExtraMenuAsync, returning its
 * ExchangeObject.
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
    /// The operation is on the extra menu interface, matching the generic argument of the base
    /// class.
    /// </summary>
    [RequiresHasOperation(typeof(IExtraMenuServiceAsync), nameof(IExtraMenuServiceAsync.ProceedToIssuedDishesRegistrationForNewExtraMenuAsync))]
    internal class ProceedToIssuedDishesRegistrationForNewExtraMenuServiceCallDefinition : HasObjectServiceCallDefinition<IExtraMenuServiceAsync>
    {
        private DateTime _date;
        /// <summary>
        /// A reference to the caller's list, not a snapshot.
        /// </summary>
        private List<OrderedDish> _orderedDishes;
        private bool _noMealOrdered;
        /// <summary>
        /// Passed to the service as is and not read anywhere else here.
        /// </summary>
        private bool _chargePatient;
        /// <summary>
        /// Only forwarded here. What happens on a conflict is decided by the service.
        /// </summary>
        private bool _resolveMenuConflicts;
        private HiXObjectReference _menuTargetGroup;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _menuTemplate;
        private HiXObjectReference _recurrencePattern;

        /// <summary>
        /// Same result class id as the consumed-dishes extra menu definition.
        /// </summary>
        protected override string ResultClassId => "NUT_EXTRAMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Background;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        /// <summary>
        /// The two bool flags follow noMealOrdered directly, in the order the service expects.
        /// Swapping them would still compile.
        /// </summary>
        public ProceedToIssuedDishesRegistrationForNewExtraMenuServiceCallDefinition(DateTime date, 
                                                                                     List<OrderedDish> orderedDishes, bool noMealOrdered, bool chargePatient, bool resolveMenuConflicts,
                                                                                     HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
        {
            _date = date;
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _chargePatient = chargePatient;
            _resolveMenuConflicts = resolveMenuConflicts;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);

            // Template candidates from V5 down to the base name, the same list as the
            // consumed-dishes extra menu definition.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync("ExtraMenuForEditDataTemplateV5", 
                                                                                   "ExtraMenuForEditDataTemplateV4", 
                                                                                   "ExtraMenuForEditDataTemplateV3", 
                                                                                   "ExtraMenuForEditDataTemplateV2", 
                                                                                   "ExtraMenuForEditDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ExtraMenuForEdit";
            options.EditableObjects = true;

            // Nine stored values and then the options. The three booleans sit side by side, so
            // their order needs care because any permutation compiles.
            return await GetService(context).ProceedToIssuedDishesRegistrationForNewExtraMenuAsync(_date, _orderedDishes, _noMealOrdered, _chargePatient, _resolveMenuConflicts, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
