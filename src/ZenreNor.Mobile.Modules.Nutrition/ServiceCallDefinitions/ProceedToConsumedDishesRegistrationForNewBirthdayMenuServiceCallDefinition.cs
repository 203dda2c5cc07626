/*
 * Builds and sends the service request that takes a new birthday menu to the consumed dishes
 * registration step. The constructor only stores its seven inputs. ExecuteCallAsync later builds
 * view options from the call context and fills in the data template and edit view. It then hands
 * the stored values and those options to the patient menu service and returns its ExchangeObject
 * as is.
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
    /// Ties this definition to the service operation it calls; nameof turns a rename of that
    /// operation into a compile error here.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ProceedToConsumedDishesRegistrationForNewPatientMenuAsync))]
    internal class ProceedToConsumedDishesRegistrationForNewBirthdayMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private DateTime _date;
        /// <summary>
        /// The caller's list itself, not a copy, so changes made to it before ExecuteCallAsync runs
        /// are what gets sent.
        /// </summary>
        private List<IssuedDish> _issuedDishes;
        private HiXObjectReference _menuSelectionType;
        private HiXObjectReference _menuTargetGroup;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _menuTemplate;
        private HiXObjectReference _recurrencePattern;

        protected override string ResultClassId => "NUT_BIRTHDAYMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Transaction;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Update;

        public ProceedToConsumedDishesRegistrationForNewBirthdayMenuServiceCallDefinition(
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
            // Candidates run from V5 down to the unsuffixed name. Whatever the versioner returns
            // becomes the template, and an exception from it ends the call before the service is
            // reached.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[]
            {
                "BirthdayMenuForEditDataTemplateV5",
                "BirthdayMenuForEditDataTemplateV4",
                "BirthdayMenuForEditDataTemplateV3",
                "BirthdayMenuForEditDataTemplateV2",
                "BirthdayMenuForEditDataTemplate"
            });
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";
            // Set in each proceed definition; the UpdateOrdered definitions leave this flag as
            // CreateViewOptions made it.
            options.EditableObjects = true;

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
