/*
 * Asks the patient menu service to move a birthday menu on to registering consumed dishes, and
 * returns the service's answer as an ExchangeObject. The constructor only captures the menu
 * reference and the issued dishes. Nothing is sent until ExecuteCallAsync runs. That method builds
 * view options from the call context, sets the birthday edit template, view name and editability,
 * and then passes the captured values plus those options to the service.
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
    /// nameof ties the required operation to the interface member, so renaming it on
    /// IPatientMenuServiceAsync breaks this attribute at compile time.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ProceedToConsumedDishesRegistrationAsync))]
    internal class ProceedToConsumedDishesRegistrationBirthdayServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private HiXObjectReference _patientMenu;
        /// <summary>
        /// Holds the caller's list instance, not a copy, so any change made to it before
        /// ExecuteCallAsync runs is what gets sent.
        /// </summary>
        private List<IssuedDish> _issuedDishes;

        /// <summary>
        /// Matches the result class id used by the new-birthday-menu definition, so both flows
        /// report the same kind of result.
        /// </summary>
        protected override string ResultClassId => "NUT_BIRTHDAYMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Background;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        public ProceedToConsumedDishesRegistrationBirthdayServiceCallDefinition(HiXObjectReference patientMenu, List<IssuedDish> issuedDishes)
        {
            _patientMenu = patientMenu;
            _issuedDishes = issuedDishes;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);

            // Candidate names are passed newest first, from V5 down to the unversioned name, and
            // the awaited result becomes the template.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync("BirthdayMenuForEditDataTemplateV5", 
                                                                                   "BirthdayMenuForEditDataTemplateV4", 
                                                                                   "BirthdayMenuForEditDataTemplateV3", 
                                                                                   "BirthdayMenuForEditDataTemplateV2", 
                                                                                   "BirthdayMenuForEditDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";
            // Options are completed before the call below, because the service receives them as
            // its last argument.
            options.EditableObjects = true;

            return await GetService(context).ProceedToConsumedDishesRegistrationAsync(_patientMenu, _issuedDishes, options);
        }
    }
}
