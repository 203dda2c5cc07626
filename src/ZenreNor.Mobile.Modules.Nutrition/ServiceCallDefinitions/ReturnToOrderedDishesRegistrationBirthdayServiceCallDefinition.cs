/*
 * Asks the patient menu service to put a birthday menu back into ordered-dishes registration and
 * returns the service's answer. The constructor keeps the menu reference. ExecuteCallAsync builds
 * view options from the context, sets the birthday edit template and view, marks the objects
 * editable, and awaits ReturnToOrderedDishesRegistrationAsync. The attribute names that operation,
 * not the issued-dishes one the other return calls here use.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ReturnToOrderedDishesRegistrationAsync))]
    internal class ReturnToOrderedDishesRegistrationBirthdayServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// Set only by the constructor and not checked for null; it is sent to the service exactly
        /// as given.
        /// </summary>
        private HiXObjectReference _patientMenu;

        /// <summary>
        /// The consumed-update birthday call declares the same result class id.
        /// </summary>
        protected override string ResultClassId => "NUT_BIRTHDAYMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SequentialAsync;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
                        = ServiceCallDefinitionDataAccessMode.WriteAccess;

        public ReturnToOrderedDishesRegistrationBirthdayServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // The newest version requested here is V5 and the list keeps
            // the same five-name shape as the other menus.
            options.DataTemplate =
                await VersionChecker.DataTemplateVersionerAsync("BirthdayMenuForEditDataTemplateV5",
                                                                "BirthdayMenuForEditDataTemplateV4",
                                                                "BirthdayMenuForEditDataTemplateV3",
                                                                "BirthdayMenuForEditDataTemplateV2",
                                                                "BirthdayMenuForEditDataTemplate");
            // This is the same view as the consumed-update birthday call, built from the
            // application view folder by concatenation.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";
            options.EditableObjects = true;

            // The return to ordered dishes uses this operation for the birthday, custom, regular
            // and relation menus alike.
            return await GetService(context).ReturnToOrderedDishesRegistrationAsync(_patientMenu, options);
        }
    }
}
