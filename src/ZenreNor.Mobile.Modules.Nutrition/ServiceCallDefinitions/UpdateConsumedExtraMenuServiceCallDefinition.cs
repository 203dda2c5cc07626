/*
 * Sends consumed dishes for an extra menu to the extra menu service and returns the service's
 * exchange object. Along with the dishes it sends flags for approving them, charging the patient
 * and resolving menu conflicts. Unlike the custom menu definition, it targets
 * IExtraMenuServiceAsync and carries two more booleans. The constructor stores all five values.
 * ExecuteCallAsync reads them once to build view options, choose a data template from a
 * newest-first list, name the "ExtraMenuForEdit" view and make the call.
 */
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
    /// Must name the same operation that ExecuteCallAsync calls, UpdateConsumedExtraMenuAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IExtraMenuServiceAsync), nameof(IExtraMenuServiceAsync.UpdateConsumedExtraMenuAsync))]
    public class UpdateConsumedExtraMenuServiceCallDefinition : HasObjectServiceCallDefinition<IExtraMenuServiceAsync>
    {
        private  HiXObjectReference _patientMenu;
        private  List<ConsumedDish> _consumedDishes;
        private  bool _isConsumedDishesApproved;
        /// <summary>
        /// Forwarded as the chargePatient argument, and this class does nothing else with it.
        /// </summary>
        private  bool _chargePatient;
        /// <summary>
        /// Forwarded as the resolveMenuConflicts argument, and how conflicts are resolved is left
        /// to the service.
        /// </summary>
        private  bool _resolveMenuConflicts;

        /// <summary>
        /// Gets the result class identifier of the service call wrapped by this definition.
        /// </summary>
        protected override string ResultClassId { get; } = "NUT_EXTRAMENU";
        /// <summary>
        /// Gets the client action helper level of the service call wrapped by this definition.
        /// </summary>
        protected override ClientActionHelperLevel Level { get; } = ClientActionHelperLevel.NonReversible;
        /// <summary>
        /// Gets the data access mode of the service call wrapped by this definition.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        /// <summary>
        /// No argument is checked for null, and all five are stored exactly as given.
        /// </summary>
        public UpdateConsumedExtraMenuServiceCallDefinition(HiXObjectReference patientMenu, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved, bool chargePatient, bool resolveMenuConflicts)
        {
            _patientMenu = patientMenu;
            _consumedDishes = consumedDishes;
            _isConsumedDishesApproved = isConsumedDishesApproved;
            _chargePatient = chargePatient;
            _resolveMenuConflicts = resolveMenuConflicts;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);

            // The template list has the same newest-first shape as the custom menu one, but with
            // "ExtraMenu" names.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new string[] { "ExtraMenuForEditDataTemplateV5", "ExtraMenuForEditDataTemplateV4", "ExtraMenuForEditDataTemplateV3", "ExtraMenuForEditDataTemplateV2", "ExtraMenuForEditDataTemplate" });

            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ExtraMenuForEdit";

            // The three booleans are positional and share a type, so swapping any two would still
            // compile but send the wrong flags. Keep this order matching the service signature.
            return await GetService(context).UpdateConsumedExtraMenuAsync(_patientMenu, _consumedDishes, _isConsumedDishesApproved, _chargePatient, _resolveMenuConflicts, options);
        }
    }
}
