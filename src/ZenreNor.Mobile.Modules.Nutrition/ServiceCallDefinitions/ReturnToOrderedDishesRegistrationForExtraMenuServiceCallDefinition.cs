/*
 * Asks the extra menu service to put an extra menu back into ordered-dishes registration, with a
 * flag saying whether to charge the patient, and returns the result. The constructor stores the
 * menu reference and the flag. ExecuteCallAsync builds view options with the extra-menu edit
 * template, view and editable flag, then awaits the service with the reference, the flag and the
 * options. Of the return calls shown here, it alone takes a second constructor argument.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IExtraMenuServiceAsync), nameof(IExtraMenuServiceAsync.ReturnToOrderedDishesRegistrationForExtraMenuAsync))]
    internal class ReturnToOrderedDishesRegistrationForExtraMenuServiceCallDefinition : HasObjectServiceCallDefinition<IExtraMenuServiceAsync>
    {
        /// <summary>
        /// Sent as the first service argument, unchecked.
        /// </summary>
        private HiXObjectReference _patientMenu;
        /// <summary>
        /// Passed to the service as its second argument; this class does not read it otherwise.
        /// </summary>
        private bool _chargePatient;

        protected override string ResultClassId => "NUT_EXTRAMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SequentialAsync;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
                        = ServiceCallDefinitionDataAccessMode.WriteAccess;

        public ReturnToOrderedDishesRegistrationForExtraMenuServiceCallDefinition(HiXObjectReference patientMenu, bool chargePatient)
        {
            _patientMenu = patientMenu;
            _chargePatient = chargePatient;
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // Same list as the issued-dishes extra call, from V5 down to the unversioned name.
            options.DataTemplate =
                await VersionChecker.DataTemplateVersionerAsync("ExtraMenuForEditDataTemplateV5",
                                                                "ExtraMenuForEditDataTemplateV4",
                                                                "ExtraMenuForEditDataTemplateV3",
                                                                "ExtraMenuForEditDataTemplateV2",
                                                                "ExtraMenuForEditDataTemplate"
            );
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ExtraMenuForEdit";
            options.EditableObjects = true;

            // The arguments go in the order reference, charge flag, options, matching the extra
            // menu service operation.
            return await GetService(context).ReturnToOrderedDishesRegistrationForExtraMenuAsync(_patientMenu, _chargePatient, options);
        }
    }
}
