/*
 * Builds a service call that copies the previous day's menu onto an existing relation menu,
 * identified by a single reference. ExecuteCallAsync asks for view options with NoReadOnly, sets a
 * fixed relation-menu template, and returns the service's object with its post status.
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
    public class CopyRelationMenuFromPreviousDayForExistingRelationMenuServiceCallDefinition : HasServiceCallDefinition<IPatientMenuServiceAsync, ExchangeObjectWithStatus<PostObjectStatus>>
    {
        /// <summary>
        /// This is the only input sent; unlike the new-menu copy, no date, meal moment or target
        /// group is passed.
        /// </summary>
        private HiXObjectReference _patientMenu;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleFacade;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override string ResultClassId => "NUT_RELATIONMENU";

        public CopyRelationMenuFromPreviousDayForExistingRelationMenuServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        protected override async Task<ExchangeObjectWithStatus<PostObjectStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.NoReadOnly);

            // This is a constant template with no version lookup, the same one used by
            // CopyRelationMenuFromPreviousDayServiceCallDefinition.
            options.DataTemplate = "RelationMenuForSameAsYesterday";

            return await GetService(context).CopyMenuFromPreviousDayForExistingPatientMenuAsync(_patientMenu, options);
        }
    }
}
