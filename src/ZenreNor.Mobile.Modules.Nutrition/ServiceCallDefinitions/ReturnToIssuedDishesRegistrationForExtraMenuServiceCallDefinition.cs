/*
 * Asks the extra menu service to put an extra menu back into issued-dishes registration and
 * returns the service's answer. The constructor keeps the menu reference. ExecuteCallAsync builds
 * view options from the context, sets the extra-menu edit template, view name and editable flag,
 * and awaits the service with the reference and the options. Unlike the patient menu calls beside
 * it, the attribute and the generic base name IExtraMenuServiceAsync, so GetService here yields
 * the extra menu service.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IExtraMenuServiceAsync), nameof(IExtraMenuServiceAsync.ReturnToIssuedDishesRegistrationForExtraMenuAsync))]
    internal class ReturnToIssuedDishesRegistrationForExtraMenuServiceCallDefinition : HasObjectServiceCallDefinition<IExtraMenuServiceAsync>
    {
        /// <summary>
        /// Passed to the extra menu service unchanged; the constructor does not check it for null.
        /// </summary>
        private HiXObjectReference _patientMenu;

        protected override string ResultClassId => "NUT_EXTRAMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SequentialAsync;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
                        = ServiceCallDefinitionDataAccessMode.WriteAccess;

        public ReturnToIssuedDishesRegistrationForExtraMenuServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // Same five-name ordering as the custom menu, from V5 down to the unversioned name;
            // the awaited result is stored as the template.
            options.DataTemplate =
                await VersionChecker.DataTemplateVersionerAsync("ExtraMenuForEditDataTemplateV5",
                                                                "ExtraMenuForEditDataTemplateV4",
                                                                "ExtraMenuForEditDataTemplateV3",
                                                                "ExtraMenuForEditDataTemplateV2",
                                                                "ExtraMenuForEditDataTemplate");
            // The folder and the view name are joined by plain string concatenation, so the folder
            // value must already end with the separator the path needs.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ExtraMenuForEdit";
            options.EditableObjects = true;

            // The service gets only the reference and the options; the ordered-dishes extra call
            // also passes a charge flag.
            return await GetService(context).ReturnToIssuedDishesRegistrationForExtraMenuAsync(_patientMenu, options);
        }
    }
}
