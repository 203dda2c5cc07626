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
    /// <see cref="IServiceCallDefinition"/> that is used to add a consumed regular menu for edit.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.Has.HasObjectServiceCallDefinition{ZenreNor.PlatformServices.Nutrition.Contracts.IPatientMenuServiceAsync}" />
    [RequiresHasOperationAttribute(typeof(IPatientMenuServiceAsync), "AddConsumedPatientMenuAsync")]
    [RequiresHasDataTemplateAttribute("RegularMenuForEditDataTemplate")]
    public class AddConsumedRegularMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// These fields are set once by the constructor and passed unchanged to the service, so the
        /// call sends exactly the values given at construction.
        /// </summary>
        private DateTime _date;
        private List<ConsumedDish> _consumedDishes;
        private bool _isConsumedDishesApproved;
        private HiXObjectReference _menuSelectionType;
        private HiXObjectReference _menuTargetGroup;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _menuTemplate;
        private HiXObjectReference _recurrencePattern;

        /// <inheritdoc />
        protected override string ResultClassId => "NUT_REGULARMENU";

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.DataAccessResources;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Write;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddConsumedRegularMenuServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="menuSelectionType">Type of the menu selection.</param>
        /// <param name="consumedDishes">The consumed dishes.</param>
        /// <param name="isConsumedDishesApproved">If set to <c>true</c> the consumed dishes are approved.</param>
        /// <param name="menuTargetGroup">The menu target group.</param>
        /// <param name="mealMoment">The meal moment.</param>
        /// <param name="menuTemplate">The menu template.</param>
        /// <param name="recurrencePattern">The recurrence pattern.</param>
        public AddConsumedRegularMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, List<ConsumedDish> consumedDishes,
            bool isConsumedDishesApproved, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
        {
            _date = date;
            // The dish list is stored by reference, so changes the caller makes to it before
            // execution are sent with the call.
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
            // The candidate list comes from NutritionCompatibility rather than an inline array.
            // The class attribute also requires the base RegularMenuForEditDataTemplate, so that
            // name is checked as well.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RegularMenuForEditDatatemplates);
            // The view name is joined directly to the application view folder, with no separator
            // added.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";

            var service = GetService(context);
            // The menu selection type comes before the dishes here, unlike the constructor field
            // order.
            return await service.AddConsumedPatientMenuAsync(_date, _menuSelectionType, _consumedDishes, _isConsumedDishesApproved,
                _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
