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
    /// <see cref="IServiceCallDefinition"/> that is used to add a consumed extra menu for edit.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.Has.HasObjectServiceCallDefinition{ZenreNor.PlatformServices.Nutrition.Contracts.IExtraMenuServiceAsync}" />
    [RequiresHasOperationAttribute(typeof(IExtraMenuServiceAsync), "AddConsumedExtraMenuAsync")]
    public class AddConsumedExtraMenuServiceCallDefinition : HasObjectServiceCallDefinition<IExtraMenuServiceAsync>
    {
        /// <summary>
        /// Unlike the patient menu calls, there is no menu selection type. Instead there are charge
        /// and conflict flags, which only the extra menu service takes.
        /// </summary>
        private DateTime _date;
        private List<ConsumedDish> _consumedDishes;
        private bool _isConsumedDishesApproved;
        private bool _chargePatient;
        private bool _resolveMenuConflicts;
        private HiXObjectReference _menuTargetGroup;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _menuTemplate;
        private HiXObjectReference _recurrencePattern;
        
        /// <inheritdoc />
        protected override string ResultClassId => "NUT_EXTRAMENU";

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.DataAccessResources;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Write;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddConsumedExtraMenuServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="consumedDishes">The consumed dishes.</param>
        /// <param name="isConsumedDishesApproved">If set to <c>true</c> the consumed dishes are approved.</param>
        /// <param name="chargePatient">If set to <c>true</c> the patient should be charged.</param>
        /// <param name="resolveMenuConflicts">If set to <c>true</c> the menu conflicts should be resolved.</param>
        /// <param name="menuTargetGroup">The menu target group.</param>
        /// <param name="mealMoment">The meal moment.</param>
        /// <param name="menuTemplate">The menu template.</param>
        /// <param name="recurrencePattern">The recurrence pattern.</param>
        public AddConsumedExtraMenuServiceCallDefinition(DateTime date, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved, bool chargePatient, bool resolveMenuConflicts,
            HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
        {
            _date = date;
            // The dish list is stored by reference, so changes the caller makes to it before
            // execution are sent with the call.
            _consumedDishes = consumedDishes;
            _isConsumedDishesApproved = isConsumedDishesApproved;
            // chargePatient and resolveMenuConflicts are two bools next to each other in the
            // constructor and in the service call. Swapping them compiles without error, so their
            // order must match the service signature.
            _chargePatient = chargePatient;
            _resolveMenuConflicts = resolveMenuConflicts;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // The newest template comes first, so a newly added version must go at the front of
            // the list to be picked when the server supports it.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[] { "ExtraMenuForEditDataTemplateV5", "ExtraMenuForEditDataTemplateV4", "ExtraMenuForEditDataTemplateV3", "ExtraMenuForEditDataTemplateV2", "ExtraMenuForEditDataTemplate" });
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ExtraMenuForEdit";

            var service = GetService(context);
            // Arguments follow the extra menu service signature, with the two flags after the
            // approval flag.
            return await service.AddConsumedExtraMenuAsync(_date, _consumedDishes, _isConsumedDishesApproved, _chargePatient, _resolveMenuConflicts,
                _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
