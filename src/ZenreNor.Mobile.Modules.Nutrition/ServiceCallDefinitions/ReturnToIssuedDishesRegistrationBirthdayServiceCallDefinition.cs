/*
 * Reopens the editable birthday-menu screen for an existing patient menu through
 * ReturnToIssuedDishesRegistrationAsync. The forward birthday definition moves a menu on with
 * dishes and flags, whereas this one takes only the menu reference. It shares that definition's
 * result class, view name and template candidates.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// This operation differs from the forward flow, but the service interface is the same.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ReturnToIssuedDishesRegistrationAsync))]
    class ReturnToIssuedDishesRegistrationBirthdayServiceCallDefinition
        : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        /// <summary>
        /// This menu reference is the only input, and it is passed to the service unchanged.
        /// </summary>
        private readonly HiXObjectReference _patientMenu;

        protected override string ResultClassId
        {
            get
            {
                // This identifier is identical to the forward birthday definition's.
                return "NUT_BIRTHDAYMENU";
            }
        }

        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.Module;
            }
        }

        public ReturnToIssuedDishesRegistrationBirthdayServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, null, null, default);
            // This list must stay in step with the forward birthday flow so both open the same
            // template version.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[]{
                "BirthdayMenuForEditDataTemplateV5",
                "BirthdayMenuForEditDataTemplateV4",
                "BirthdayMenuForEditDataTemplateV3",
                "BirthdayMenuForEditDataTemplateV2",
                "BirthdayMenuForEditDataTemplate",
            });
            // The view path matches the forward birthday flow, so both directions show the same
            // screen.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";
            options.EditableObjects = true;
            // The return operation takes only the menu and the options. No dishes, flags or
            // preparation round are sent.
            return await GetService(context).ReturnToIssuedDishesRegistrationAsync(_patientMenu, options);
        }
    }
}
