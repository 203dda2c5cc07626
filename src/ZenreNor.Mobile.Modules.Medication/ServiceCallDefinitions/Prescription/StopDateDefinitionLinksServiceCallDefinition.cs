/*
 * Loads the date definition links belonging to one stop date definition as a collection from the
 * medication service. It runs in Global data access mode. Its query options come from the date
 * definition link data template and view, with default service data options.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription {
    [RequiresHasOperation(typeof(IMedicationServiceAsync), nameof(IMedicationServiceAsync.GetStopDateDefinitionLinksAsync))]
    [RequiresHasDataTemplate(DataTemplateNames.DateDefinitionLinkDataTemplate)]
    internal class StopDateDefinitionLinksServiceCallDefinition : HasCollectionServiceCallDefinition<IMedicationServiceAsync> {
        /// <summary>
        /// Readonly, so the stop definition is fixed for the instance; it is the only argument
        /// besides the query options.
        /// </summary>
        private readonly HiXObjectReference _stopDefinitionId;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Global;
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HelperOperation;
        protected override string ResultClassId { get; } = "MEDICAT_BELEIDLINK";

        public StopDateDefinitionLinksServiceCallDefinition(HiXObjectReference stopDefinitionId) {
            _stopDefinitionId = stopDefinitionId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
            // Unlike the draft calls, no EvenOnErrors option is requested here;
            // default(ServiceDataOptions) is passed instead.
            var queryOptions = CreateQueryOptions(context, DataTemplateNames.DateDefinitionLinkDataTemplate, ApplicationInfo.ApplicationViewFolder + ApplicationViewNames.MedicationDateDefinitionLink, default(ServiceDataOptions));
            return await GetService(context).GetStopDateDefinitionLinksAsync(_stopDefinitionId, queryOptions);
        }
    }
}
