/*
 * Places an ordered extra menu through AddOrderedExtraMenuAsync on the extra-menu service and
 * returns the resulting exchange object. It has no menu selection type or preparation round.
 * Instead it adds chargePatient and resolveMenuConflicts flags to the date, dishes and four
 * references. ExecuteCallAsync builds view options from the context, awaits an extra-menu data
 * template, sets the ExtraMenuForEdit view and then forwards everything.
 */
#region Namespace imports

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.Mobile.Modules.Nutrition.Publics;

#endregion

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// This definition targets IExtraMenuServiceAsync rather than the patient-menu service. The
    /// attribute's type and operation string must therefore match the generic base argument and the
    /// method called below.
    /// </summary>
    [RequiresHasOperation(typeof(IExtraMenuServiceAsync), "AddOrderedExtraMenuAsync")]
    public class AddOrderedExtraMenuServiceCallDefinition : HasObjectServiceCallDefinition<IExtraMenuServiceAsync>
    {
        protected override string ResultClassId => "NUT_EXTRAMENU";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medium;
        /// <summary>
        /// The initializer sets WriteOnly, the same mode that the other AddOrdered definitions use.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.WriteOnly;

        /// <summary>
        /// The four bools are easy to mix up at call sites because the compiler accepts them in any
        /// order. The dish list is kept by reference.
        /// </summary>
        public AddOrderedExtraMenuServiceCallDefinition(DateTime date, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, bool chargePatient, bool resolveMenuConflicts, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
        {
            _date = date;
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _isChecked = isChecked;
            _chargePatient = chargePatient;
            _resolveMenuConflicts = resolveMenuConflicts;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = this.CreateViewOptions(context);
            // The extra-menu template names are written inline and run from V5 down to the
            // unversioned name.
            options.DataTemplate = await this.VersionChecker.DataTemplateVersionerAsync("ExtraMenuForEditDataTemplateV5", "ExtraMenuForEditDataTemplateV4", "ExtraMenuForEditDataTemplateV3", "ExtraMenuForEditDataTemplateV2", "ExtraMenuForEditDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ExtraMenuForEdit";

            // The arguments follow the constructor order, with the four flags placed between the
            // dish list and the menu target group.
            return await GetService(context).AddOrderedExtraMenuAsync(_date, _orderedDishes, _noMealOrdered, _isChecked, _chargePatient, _resolveMenuConflicts, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, options);
        }

        /// <summary>
        /// These are read-only snapshots of the constructor arguments, and the only one that can
        /// still change is the contents of the list.
        /// </summary>
        private readonly DateTime _date;
        private readonly List<OrderedDish> _orderedDishes;
        private readonly bool _noMealOrdered;
        private readonly bool _isChecked;
        private readonly bool _chargePatient;
        private readonly bool _resolveMenuConflicts;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;
    }
}
