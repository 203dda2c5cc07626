/*
 * Asks the patient menu service to put a custom menu back into ordered-dishes registration and
 * returns the result. The constructor keeps the reference. ExecuteCallAsync builds view options,
 * sets the custom edit template list, the view name and the editable flag, then awaits the service
 * call. Apart from the operation it calls, it matches the issued-dishes custom call.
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
    internal class ReturnToOrderedDishesRegistrationCustomServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// Read only in ExecuteCallAsync; no null check is made before it reaches the service.
        /// </summary>
        private HiXObjectReference _patientMenu;

        /// <summary>
        /// The issued-dishes custom call declares the same result class id.
        /// </summary>
        protected override string ResultClassId => "NUT_CUSTOMMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SequentialAsync;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
                        = ServiceCallDefinitionDataAccessMode.WriteAccess;

        public ReturnToOrderedDishesRegistrationCustomServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // Template names are passed newest first, V5 down to the unversioned name; the awaited
            // result is stored in the options.
            options.DataTemplate =
                await VersionChecker.DataTemplateVersionerAsync("CustomMenuForEditDataTemplateV5",
                                                                "CustomMenuForEditDataTemplateV4",
                                                                "CustomMenuForEditDataTemplateV3",
                                                                "CustomMenuForEditDataTemplateV2",
                                                                "CustomMenuForEditDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";
            options.EditableObjects = true;

            // Awaited directly, so any failure from the service surfaces to the caller of
            // ExecuteCallAsync.
            return await GetService(context).ReturnToOrderedDishesRegistrationAsync(_patientMenu, options);
        }
    }
}
