/*
 * Holds the inputs for recording a consumed birthday menu and sends them to the patient menu
 * service's AddConsumedPatientMenuAsync when executed. The constructor only stores the values, and
 * nothing is sent until the base class runs ExecuteCallAsync with a ServiceCallContext. That
 * context supplies both the view options and the service instance. The result is the
 * ExchangeObject the service returns, under the NUT_BIRTHDAYMENU result class, at the Write level.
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
    /// <see cref="IServiceCallDefinition"/> that is used to add a consumed birthday menu for edit.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.Has.HasObjectServiceCallDefinition{ZenreNor.PlatformServices.Nutrition.Contracts.IPatientMenuServiceAsync}" />
    [RequiresHasOperationAttribute(typeof(IPatientMenuServiceAsync), "AddConsumedPatientMenuAsync")]
    public class AddConsumedBirthdayMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private DateTime _date;
        /// <summary>
        /// The caller's list is kept by reference, not copied, so any change made to it before
        /// execution is what the service receives.
        /// </summary>
        private List<ConsumedDish> _consumedDishes;
        private bool _isConsumedDishesApproved;
        /// <summary>
        /// These object references are passed through unchanged, and none are checked for null
        /// here.
        /// </summary>
        private HiXObjectReference _menuSelectionType;
        private HiXObjectReference _menuTargetGroup;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _menuTemplate;
        private HiXObjectReference _recurrencePattern;

        /// <inheritdoc />
        protected override string ResultClassId => "NUT_BIRTHDAYMENU";

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.DataAccessResources;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Write;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddConsumedBirthdayMenuServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="menuSelectionType">Type of the menu selection.</param>
        /// <param name="consumedDishes">The consumed dishes.</param>
        /// <param name="isConsumedDishesApproved">If set to <c>true</c> the consumed dishes are approved.</param>
        /// <param name="menuTargetGroup">The menu target group.</param>
        /// <param name="mealMoment">The meal moment.</param>
        /// <param name="menuTemplate">The menu template.</param>
        /// <param name="recurrencePattern">The recurrence pattern.</param>
        public AddConsumedBirthdayMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, List<ConsumedDish> consumedDishes,
            bool isConsumedDishesApproved, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
        {
            // The order of these assignments does not matter. Only the argument order in
            // ExecuteCallAsync must match the service parameters.
            _date = date;
            _consumedDishes = consumedDishes;
            _isConsumedDishesApproved = isConsumedDishesApproved;
            _menuSelectionType = menuSelectionType;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // The candidate template names run from V5 down to the unversioned name, and the
            // versioner receives them in that newest-first order. The call is awaited, so the
            // template is settled before the service runs.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[] { "BirthdayMenuForEditDataTemplateV5", "BirthdayMenuForEditDataTemplateV4", "BirthdayMenuForEditDataTemplateV3", "BirthdayMenuForEditDataTemplateV2", "BirthdayMenuForEditDataTemplate" });
            // The view name is the application's view folder prefix joined directly to
            // BirthdayMenuForEdit, with no separator added here.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";

            var service = GetService(context);
            // The menu selection type goes before the dish list, as in the constructor, and the
            // options built above go last.
            return await service.AddConsumedPatientMenuAsync(_date, _menuSelectionType, _consumedDishes, _isConsumedDishesApproved,
                _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
