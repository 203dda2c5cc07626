/*
 * Sends a birthday menu's consumed dishes and an approval flag to the patient menu service and
 * returns the service's answer. The constructor captures the menu reference, the dish list and the
 * flag. ExecuteCallAsync builds view options with the birthday edit template and view, then awaits
 * UpdateConsumedPatientMenuAsync with all four values. Unlike the return calls here, the class is
 * public and does not set EditableObjects, so that field keeps whatever CreateViewOptions gave it.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// <see cref="ServiceCallDefinition"/> that updates the dishes that a patient consumed.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.UpdateConsumedPatientMenuAsync))]
    public class UpdateConsumedBirthdayMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// First service argument; stored without a null check.
        /// </summary>
        private HiXObjectReference _patientMenu;
        /// <summary>
        /// The field holds the caller's list itself, not a copy, so changes the caller makes to it
        /// before the call runs are what the service receives; a null or empty list is passed on
        /// without any check here.
        /// </summary>
        private List<ConsumedDish> _consumedDishes;
        /// <summary>
        /// Forwarded as the third service argument; this class does not act on it otherwise.
        /// </summary>
        private bool _isConsumedDishesApproved;

        /// <summary>
        /// Matches the result class id of the birthday return call, so both declare the same class
        /// for their result.
        /// </summary>
        protected override string ResultClassId => "NUT_BIRTHDAYMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SequentialAsync;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
                        = ServiceCallDefinitionDataAccessMode.WriteAccess;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateConsumedBirthdayMenuServiceCallDefinition"/> class.
        /// </summary>
        public UpdateConsumedBirthdayMenuServiceCallDefinition(HiXObjectReference patientMenu, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved)
        {
            _patientMenu = patientMenu;
            _consumedDishes = consumedDishes;
            _isConsumedDishesApproved = isConsumedDishesApproved;
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Only the data template and the view name are overwritten below; the other option
            // fields stay as CreateViewOptions built them.
            var options = CreateViewOptions(context);
            // The newest version requested here is V5; this matches the birthday return call.
            options.DataTemplate =
                await VersionChecker.DataTemplateVersionerAsync("BirthdayMenuForEditDataTemplateV5",
                                                                "BirthdayMenuForEditDataTemplateV4",
                                                                "BirthdayMenuForEditDataTemplateV3",
                                                                "BirthdayMenuForEditDataTemplateV2",
                                                                "BirthdayMenuForEditDataTemplate");
            // Same view as the birthday return call, joined onto the application view folder by
            // plain concatenation.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";

            // The arguments go in the order reference, dishes, approval flag, options; the list
            // and the flag are read here, when the call runs, not when the definition was built.
            return await GetService(context).UpdateConsumedPatientMenuAsync(_patientMenu, _consumedDishes, _isConsumedDishesApproved, options);
        }
    }
}
