/*
 * Builds and sends the request that takes a new custom menu to consumed dishes registration. It
 * follows the birthday variant's flow: constructor inputs are stored, view options are built at
 * execution time, then one call goes to the patient menu service.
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
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ProceedToConsumedDishesRegistrationForNewPatientMenuAsync))]
    internal class ProceedToConsumedDishesRegistrationForNewCustomMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private DateTime _date;
        private List<IssuedDish> _issuedDishes;
        private HiXObjectReference _menuSelectionType;
        private HiXObjectReference _menuTargetGroup;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _menuTemplate;
        private HiXObjectReference _recurrencePattern;

        /// <summary>
        /// Same class id as UpdateOrderedCustomMenuServiceCallDefinitionV1, so both report their
        /// results under one id.
        /// </summary>
        protected override string ResultClassId => "NUT_CUSTOMMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Transaction;

        /// <summary>
        /// A get-only auto-property initialized once per instance, whereas Level and ResultClassId
        /// are expression-bodied and evaluated on each read.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Update;

        /// <summary>
        /// Parameter order matches the service call below, with the menu selection type ahead of
        /// the dish list.
        /// </summary>
        public ProceedToConsumedDishesRegistrationForNewCustomMenuServiceCallDefinition(
            DateTime date,
            HiXObjectReference menuSelectionType,
            List<IssuedDish> issuedDishes,
            HiXObjectReference menuTargetGroup,
            HiXObjectReference mealMoment,
            HiXObjectReference menuTemplate,
            HiXObjectReference recurrencePattern)
        {
            _date = date;
            _issuedDishes = issuedDishes;
            _menuSelectionType = menuSelectionType;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // Starts at V5, while UpdateOrderedCustomMenuServiceCallDefinitionV1 offers only V4
            // and older, so the two do not share a candidate list for the same view.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[]
            {
                "CustomMenuForEditDataTemplateV5",
                "CustomMenuForEditDataTemplateV4",
                "CustomMenuForEditDataTemplateV3",
                "CustomMenuForEditDataTemplateV2",
                "CustomMenuForEditDataTemplate"
            });
            // Plain concatenation, so any separator between folder and view name must already end
            // ApplicationViewFolder.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";
            options.EditableObjects = true;

            // Nothing here catches exceptions, so a failed service call surfaces to whatever
            // invoked ExecuteCallAsync.
            return await GetService(context).ProceedToConsumedDishesRegistrationForNewPatientMenuAsync(
                _date,
                _menuSelectionType,
                _issuedDishes,
                _menuTargetGroup,
                _mealMoment,
                _menuTemplate,
                _recurrencePattern,
                options);
        }
    }
}
