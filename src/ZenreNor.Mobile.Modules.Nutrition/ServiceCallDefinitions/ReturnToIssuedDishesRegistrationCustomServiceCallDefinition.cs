/*
 * Asks the patient menu service to put a custom menu back into issued-dishes registration and
 * returns what the service sends back. The constructor stores the menu reference. ExecuteCallAsync
 * builds view options from the call context, sets the data template, view name and editable flag,
 * then awaits one service call with the reference and the options. The attribute and the generic
 * base both point at IPatientMenuServiceAsync, and the overrides fix write access and the
 * sequential async level.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ReturnToIssuedDishesRegistrationAsync))]
    internal class ReturnToIssuedDishesRegistrationCustomServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// Set once in the constructor and read only in ExecuteCallAsync; no null check is made, so
        /// a null reference goes to the service as it is.
        /// </summary>
        private HiXObjectReference _patientMenu;

        /// <summary>
        /// The ordered-dishes custom call declares this same result class id.
        /// </summary>
        protected override string ResultClassId => "NUT_CUSTOMMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SequentialAsync;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
                        = ServiceCallDefinitionDataAccessMode.WriteAccess;

        public ReturnToIssuedDishesRegistrationCustomServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The three assignments below overwrite these fields of the options that
            // CreateViewOptions returns, before the service sees them.
            var options = CreateViewOptions(context);
            // Names are passed from V5 down to the unversioned name, and the awaited result of the
            // version check becomes the data template.
            options.DataTemplate =
                await VersionChecker.DataTemplateVersionerAsync("CustomMenuForEditDataTemplateV5",
                                                                "CustomMenuForEditDataTemplateV4",
                                                                "CustomMenuForEditDataTemplateV3",
                                                                "CustomMenuForEditDataTemplateV2",
                                                                "CustomMenuForEditDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";
            // Every return call in this folder sets this flag; the consumed-update call does not.
            options.EditableObjects = true;

            return await GetService(context).ReturnToIssuedDishesRegistrationAsync(_patientMenu, options);
        }
    }
}
