/*
 * Builds a service call that copies the previous day's menu onto an extra menu that already
 * exists, identified by a single reference. ExecuteCallAsync asks for view options with the
 * NoReadOnly data option and sets a fixed data template name, with no version lookup. It then
 * returns the service's object together with its post status.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using Core;
    using Core.Data;
    using PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.CopyMenuFromPreviousDayForExistingPatientMenuAsync))]
    public class CopyExtraMenuFromPreviousDayForExistingExtraMenuServiceCallDefinition : HasServiceCallDefinition<IPatientMenuServiceAsync, ExchangeObjectWithStatus<PostObjectStatus>>
    {
        /// <summary>
        /// This reference is the only input; unlike the new-menu copy calls, no date, meal moment
        /// or target group is sent.
        /// </summary>
        private HiXObjectReference _patientMenu;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleFacade;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override string ResultClassId => "NUT_EXTRAMENU";

        public CopyExtraMenuFromPreviousDayForExistingExtraMenuServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        protected override async Task<ExchangeObjectWithStatus<PostObjectStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.NoReadOnly);

            // This is a constant name, unlike the add-menu calls, which resolve their template
            // through VersionChecker.
            options.DataTemplate = "ExtraMenuForSameAsYesterday";

            return await GetService(context).CopyMenuFromPreviousDayForExistingPatientMenuAsync(_patientMenu, options);
        }
    }
}
