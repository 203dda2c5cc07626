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
    /// <see cref="IServiceCallDefinition"/> that is used to issue a birthday menu for edit.
    /// </summary>
    /// <seealso cref="HasObjectServiceCallDefinition{IPatientMenuServiceAsync}" />
    [RequiresHasOperationAttribute(typeof(IPatientMenuServiceAsync), "AddIssuedPatientMenuAsync")]
    public class AddIssuedBirthdayMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// The issued menu takes IssuedDish items, not ConsumedDish, but otherwise has the same
        /// shape as the consumed birthday menu.
        /// </summary>
        private DateTime _date;
        private List<IssuedDish> _issuedDishes;
        /// <summary>
        /// This flag is the issued counterpart of the consumed approval flag and is passed through
        /// unchanged.
        /// </summary>
        private bool _isIssuedDishesApproved;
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
        /// Initializes a new instance of the <see cref="AddIssuedBirthdayMenuServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="menuSelectionType">Type of the menu selection.</param>
        /// <param name="issuedDishes">The issued dishes.</param>
        /// <param name="isIssuedDishesApproved">If set to <c>true</c> the issued dishes are approved.</param>
        /// <param name="menuTargetGroup">The menu target group.</param>
        /// <param name="mealMoment">The meal moment.</param>
        /// <param name="menuTemplate">The menu template.</param>
        /// <param name="recurrencePattern">The recurrence pattern.</param>
        public AddIssuedBirthdayMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved,
            HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
        {
            _date = date;
            _menuSelectionType = menuSelectionType;
            // The dish list is stored by reference, so changes the caller makes to it before
            // execution are sent with the call.
            _issuedDishes = issuedDishes;
            _isIssuedDishesApproved = isIssuedDishesApproved;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // This is the same template list and view as the consumed birthday menu; a new version
            // must be added to both classes or they will diverge.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[] { "BirthdayMenuForEditDataTemplateV5", "BirthdayMenuForEditDataTemplateV4", "BirthdayMenuForEditDataTemplateV3", "BirthdayMenuForEditDataTemplateV2", "BirthdayMenuForEditDataTemplate" });
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";

            var service = GetService(context);
            // AddIssuedPatientMenuAsync is called, not the consumed operation, which matches the
            // operation named in the class attribute.
            return await service.AddIssuedPatientMenuAsync(_date, _menuSelectionType, _issuedDishes, _isIssuedDishesApproved, _menuTargetGroup,
                _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
