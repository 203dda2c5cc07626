/*
 * Builds and sends the request that takes a new extra menu to consumed dishes registration, using
 * the extra menu service rather than the patient menu one. It carries a charge flag in place of a
 * menu selection type. The constructor stores the inputs, and ExecuteCallAsync sets template and
 * edit view on fresh view options before making the single service call.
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
    /// Names IExtraMenuServiceAsync, matching the service type argument of the base class below.
    /// </summary>
    [RequiresHasOperation(typeof(IExtraMenuServiceAsync), nameof(IExtraMenuServiceAsync.ProceedToConsumedDishesRegistrationForNewExtraMenuAsync))]
    internal class ProceedToConsumedDishesRegistrationForNewExtraMenuServiceCallDefinition : HasObjectServiceCallDefinition<IExtraMenuServiceAsync>
    {
        private DateTime _date;
        private List<IssuedDish> _issuedDishes;
        private bool _chargePatient;
        private HiXObjectReference _menuSelectionType;
        private HiXObjectReference _menuTargetGroup;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _menuTemplate;
        private HiXObjectReference _recurrencePattern;

        protected override string ResultClassId => "NUT_EXTRAMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Transaction;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Update;

        /// <summary>
        /// No menu selection type parameter; chargePatient sits between the dish list and the
        /// target group, the same position it has in the service call.
        /// </summary>
        public ProceedToConsumedDishesRegistrationForNewExtraMenuServiceCallDefinition(
            DateTime date,
            List<IssuedDish> issuedDishes,
            bool chargePatient,
            HiXObjectReference menuTargetGroup,
            HiXObjectReference mealMoment,
            HiXObjectReference menuTemplate,
            HiXObjectReference recurrencePattern)
        {
            _date = date;
            _issuedDishes = issuedDishes;
            // Passed through unchanged as the service's third argument; nothing in this class
            // reads it otherwise.
            _chargePatient = chargePatient;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // Same V5-to-unsuffixed candidate order as the birthday and custom variants, with
            // ExtraMenu names.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[]
            {
                "ExtraMenuForEditDataTemplateV5",
                "ExtraMenuForEditDataTemplateV4",
                "ExtraMenuForEditDataTemplateV3",
                "ExtraMenuForEditDataTemplateV2",
                "ExtraMenuForEditDataTemplate"
            });
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ExtraMenuForEdit";
            // Editable objects are requested here as in the other proceed definitions.
            options.EditableObjects = true;

            // The returned ExchangeObject is passed back as the service produced it.
            return await GetService(context).ProceedToConsumedDishesRegistrationForNewExtraMenuAsync(
                _date,
                _issuedDishes,
                _chargePatient,
                _menuTargetGroup,
                _mealMoment,
                _menuTemplate,
                _recurrencePattern,
                options);
        }
    }
}
