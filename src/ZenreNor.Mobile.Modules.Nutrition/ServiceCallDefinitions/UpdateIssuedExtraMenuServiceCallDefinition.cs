/*
 * Sends the dishes issued for an extra menu to the extra menu service and returns the service's
 * exchange object. It also sends approval, charge and conflict-resolution flags. It mirrors the
 * consumed extra menu definition but works on IssuedDish items and calls
 * UpdateIssuedExtraMenuAsync. The constructor stores the five inputs. ExecuteCallAsync builds view
 * options from the call context, picks a template from a newest-first list, sets the
 * "ExtraMenuForEdit" view under the application view folder and forwards everything.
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
    /// Declares UpdateIssuedExtraMenuAsync as the required operation, matching the call in
    /// ExecuteCallAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IExtraMenuServiceAsync), nameof(IExtraMenuServiceAsync.UpdateIssuedExtraMenuAsync))]
    public class UpdateIssuedExtraMenuServiceCallDefinition : HasObjectServiceCallDefinition<IExtraMenuServiceAsync>
    {
        private  HiXObjectReference _patientMenu;
        /// <summary>
        /// Held by reference, so whatever the list contains when ExecuteCallAsync runs is what gets
        /// sent.
        /// </summary>
        private  List<IssuedDish> _issuedDishes;
        /// <summary>
        /// Approval flag for the issued dishes, passed through as is.
        /// </summary>
        private  bool _isIssuedDishesApproved;
        private  bool _chargePatient;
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

        public UpdateIssuedExtraMenuServiceCallDefinition(HiXObjectReference patientMenu, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, bool chargePatient, bool resolveMenuConflicts)
        {
            _patientMenu = patientMenu;
            _issuedDishes = issuedDishes;
            _isIssuedDishesApproved = isIssuedDishesApproved;
            _chargePatient = chargePatient;
            _resolveMenuConflicts = resolveMenuConflicts;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Options come from the context first, so the template and view name set below are
            // added on top of them.
            ServiceViewOptions options = CreateViewOptions(context);

            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new string[] { "ExtraMenuForEditDataTemplateV5", "ExtraMenuForEditDataTemplateV4", "ExtraMenuForEditDataTemplateV3", "ExtraMenuForEditDataTemplateV2", "ExtraMenuForEditDataTemplate" });

            // Same view name as the consumed extra menu definition, so both updates request the
            // same edit view.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ExtraMenuForEdit";

            // Three bool arguments sit side by side here. Their order must match the service
            // signature, because a swap would still compile.
            return await GetService(context).UpdateIssuedExtraMenuAsync(_patientMenu, _issuedDishes, _isIssuedDishesApproved, _chargePatient, _resolveMenuConflicts, options);
        }
    }
}
