/*
 * Creates an issued extra menu for one date through the extra menu service and asks for the result
 * in the extra-menu edit view. Unlike the patient-menu variants, it takes no menu selection type.
 * It adds two flags, one for charging the patient and one for resolving menu conflicts, and passes
 * both to the service unchanged. The constructor only captures values. ExecuteCallAsync prepares
 * the view options and makes the single service call, so the request goes out only when that
 * method runs.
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
    /// This names the extra menu service and the AddIssuedExtraMenuAsync operation that
    /// ExecuteCallAsync uses. If the call changes, this attribute has to change with it.
    /// </summary>
    [RequiresHasOperation(typeof(IExtraMenuServiceAsync), @"AddIssuedExtraMenuAsync")]
    public class AddIssuedExtraMenuServiceCallDefinition : HasObjectServiceCallDefinition<IExtraMenuServiceAsync>
    {
        protected override string ResultClassId => @"NUT_EXTRAMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.View;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Update;

        private readonly DateTime _date;
        /// <summary>
        /// The caller's list instance is kept, not a copy, so later edits to it before execution
        /// reach the service.
        /// </summary>
        private readonly List<IssuedDish> _issuedDishes;
        private readonly bool _isIssuedDishesApproved;
        /// <summary>
        /// Neither flag is read on this side. Both are forwarded as given, and the service alone
        /// decides what they do.
        /// </summary>
        private readonly bool _chargePatient;
        private readonly bool _resolveMenuConflicts;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;

        public AddIssuedExtraMenuServiceCallDefinition(DateTime date, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, bool chargePatient, bool resolveMenuConflicts, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
        {
            _date = date;
            _issuedDishes = issuedDishes;
            _isIssuedDishesApproved = isIssuedDishesApproved;
            _chargePatient = chargePatient;
            _resolveMenuConflicts = resolveMenuConflicts;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // The names are listed newest first, from V5 down to the unversioned name. The awaited
            // result from the versioner becomes the options' data template.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(@"ExtraMenuForEditDataTemplateV5", @"ExtraMenuForEditDataTemplateV4", @"ExtraMenuForEditDataTemplateV3", @"ExtraMenuForEditDataTemplateV2", @"ExtraMenuForEditDataTemplate");
            // Plain concatenation adds nothing between the folder and the name, so the folder
            // value must end where the view name begins.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ExtraMenuForEdit";

            // Both flags go between isIssuedDishesApproved and menuTargetGroup. Swapping two bool
            // arguments would still compile, so keep this order in step with the service
            // signature.
            return await GetService(context).AddIssuedExtraMenuAsync(_date, _issuedDishes, _isIssuedDishesApproved, _chargePatient, _resolveMenuConflicts, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
