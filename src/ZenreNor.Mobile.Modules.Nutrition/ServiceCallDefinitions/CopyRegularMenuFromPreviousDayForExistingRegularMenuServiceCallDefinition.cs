/*
 * Builds a service call that copies the previous day's menu onto an existing regular menu,
 * identified by a single reference. ExecuteCallAsync requests view options with NoReadOnly, sets
 * the fixed regular-menu template, and returns the service's object with its post status.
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
    public class CopyRegularMenuFromPreviousDayForExistingRegularMenuServiceCallDefinition : HasServiceCallDefinition<IPatientMenuServiceAsync, ExchangeObjectWithStatus<PostObjectStatus>>
    {
        /// <summary>
        /// This is the whole input; the date, meal moment and target group that the new-menu
        /// variant sends are not passed here.
        /// </summary>
        private HiXObjectReference _patientMenu;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleFacade;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override string ResultClassId => "NUT_REGULARMENU";

        public CopyRegularMenuFromPreviousDayForExistingRegularMenuServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        protected override async Task<ExchangeObjectWithStatus<PostObjectStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.NoReadOnly);

            // This is a fixed name with no VersionChecker lookup, and it is shared with
            // CopyRegularMenuFromPreviousDayServiceCallDefinition.
            options.DataTemplate = "RegularMenuForSameAsYesterday";

            return await GetService(context).CopyMenuFromPreviousDayForExistingPatientMenuAsync(_patientMenu, options);
        }
    }
}
