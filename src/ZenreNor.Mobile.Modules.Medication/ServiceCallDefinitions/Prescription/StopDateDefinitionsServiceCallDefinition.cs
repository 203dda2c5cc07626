/*
 * Retrieves the stop date definitions available for a prescription type as a collection from the
 * medication service. Query options combine the date definition data template with the medication
 * date definition view and default service data options. The call runs in Global access mode.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription {
    [RequiresHasOperation(typeof(IMedicationServiceAsync), nameof(IMedicationServiceAsync.GetStopDateDefinitionsAsync))]
    [RequiresHasDataTemplate(DataTemplateNames.DateDefinitionDataTemplate)]
    internal class StopDateDefinitionsServiceCallDefinition : HasCollectionServiceCallDefinition<IMedicationServiceAsync> {
        /// <summary>
        /// Prescription type reference set once in the constructor and forwarded to
        /// GetStopDateDefinitionsAsync.
        /// </summary>
        private readonly HiXObjectReference _prescriptionTypeId;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Global;
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HelperOperation;
        /// <summary>
        /// Auto-property initializer, evaluated once per instance, giving a fixed class identifier
        /// for the returned items.
        /// </summary>
        protected override string ResultClassId { get; } = "MEDICAT_DATUMDEF";

        public StopDateDefinitionsServiceCallDefinition(HiXObjectReference prescriptionTypeId) {
            _prescriptionTypeId = prescriptionTypeId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
            var queryOptions = CreateQueryOptions(context, DataTemplateNames.DateDefinitionDataTemplate, ApplicationInfo.ApplicationViewFolder + ApplicationViewNames.MedicationDateDefinition, default(ServiceDataOptions));
            return await GetService(context).GetStopDateDefinitionsAsync(_prescriptionTypeId, queryOptions);
        }
    }
}
