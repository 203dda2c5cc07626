/*
 * Sends a changed extra menu order to the extra menu service, not the patient menu service, and
 * asks for the extra-menu edit view. Unlike the other update definitions, it carries no
 * preparation round. Instead it passes chargePatient and resolveMenuConflicts flags.
 * ExecuteCallAsync prepares view options, sets the template and view name, then forwards all six
 * stored values.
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
    /// The required operation sits on IExtraMenuServiceAsync, matching the generic service type
    /// this class derives from.
    /// </summary>
    [RequiresHasOperation(typeof(IExtraMenuServiceAsync), nameof(IExtraMenuServiceAsync.UpdateOrderedExtraMenuAsync))]
    public class UpdateOrderedExtraMenuServiceCallDefinition : HasObjectServiceCallDefinition<IExtraMenuServiceAsync>
    {
        protected override string ResultClassId
        {
            get { return "NUT_EXTRAMENU"; }
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.Normal; }
        }

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Write;

        /// <summary>
        /// Readonly, so none of the six values can be reassigned after construction. Only the list
        /// reference is fixed: its contents are still shared with the caller.
        /// </summary>
        private readonly HiXObjectReference _patientMenu;
        private readonly List<OrderedDish> _orderedDishes;
        private readonly bool _noMealOrdered;
        private readonly bool _isChecked;
        private readonly bool _chargePatient;
        private readonly bool _resolveMenuConflicts;

        public UpdateOrderedExtraMenuServiceCallDefinition(HiXObjectReference patientMenu, List<OrderedDish> orderedDishes,
                                                           bool noMealOrdered, bool isChecked, bool chargePatient, bool resolveMenuConflicts)
        {
            _patientMenu = patientMenu;
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _isChecked = isChecked;
            _chargePatient = chargePatient;
            _resolveMenuConflicts = resolveMenuConflicts;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, viewName: null);

            // Five template names, highest version first, the same pattern as the birthday and
            // custom menu definitions.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(
                "ExtraMenuForEditDataTemplateV5", 
                "ExtraMenuForEditDataTemplateV4", "ExtraMenuForEditDataTemplateV3", "ExtraMenuForEditDataTemplateV2", 
                "ExtraMenuForEditDataTemplate");
            
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ExtraMenuForEdit";

            // The four booleans go by position in the order the constructor takes them. Two
            // swapped arguments at a construction site would therefore reach the service swapped,
            // with no compile error.
            return await GetService(context).UpdateOrderedExtraMenuAsync(_patientMenu, _orderedDishes, 
                                                                         _noMealOrdered, _isChecked, 
                                                                         _chargePatient, _resolveMenuConflicts, options);
        }
    }
}
