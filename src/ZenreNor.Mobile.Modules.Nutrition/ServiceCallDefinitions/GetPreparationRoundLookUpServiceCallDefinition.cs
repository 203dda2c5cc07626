/*
 * Looks up preparation rounds for an existing patient menu, read-only, and returns a collection.
 * ExecuteCallAsync builds query options with forced extended object references, sets the
 * preparation round template and view, and passes the stored menu reference to
 * GetPreparationRoundLookUpAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IPreparationRoundServiceAsync), nameof(IPreparationRoundServiceAsync.GetPreparationRoundLookUpAsync))]
    internal class GetPreparationRoundLookUpServiceCallDefinition : HasCollectionServiceCallDefinition<IPreparationRoundServiceAsync>
    {
        /// <summary>
        /// Reference to the patient menu whose preparation rounds are looked up. It is the only
        /// input of this call.
        /// </summary>
        private readonly HiXObjectReference _patientMenu;

        protected override string ResultClassId => "NUT_KITCHENCAP";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadOnly;
        protected override ClientActionHelperLevel Level { get; } = ClientActionHelperLevel.AllClientActionsForMenu;

        public GetPreparationRoundLookUpServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Same options as the new-menu lookup, including forced extended object references.
            ServiceQueryOptions options = CreateQueryOptions(context, null, null, ServiceDataOptions.ForceExtendedObjectReference);
            options.DataTemplate = "PreparationRoundDataTemplate";
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "PreparationRound";
            // Only the menu reference and the options go to the service.
            return await GetService(context).GetPreparationRoundLookUpAsync(_patientMenu, options);
        }
    }
}
