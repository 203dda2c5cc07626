/*
 * Defines a read-mode, flow-level lookup that returns a collection of EPISODE_DBCPER objects for a
 * given prescription template reference. The constructor captures the reference, and
 * ExecuteCallAsync passes it to GetDbcsForPrescriptionAsync with query options built from the
 * context. No data template is set, only the DbcLookUp view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    [RequiresHasOperation(typeof(IPrescriptionServiceAsync), nameof(IPrescriptionServiceAsync.GetDbcsForPrescriptionAsync))]
    public class GetDbcsForPrescriptionServiceCallDefinition : HasCollectionServiceCallDefinition<IPrescriptionServiceAsync>
    {
        /// <summary>
        /// Assigned once in the constructor and only read afterwards, so an instance is bound to
        /// one template reference for its lifetime.
        /// </summary>
        private HiXObjectReference _prescriptionTemplateId;

        protected override string ResultClassId => "EPISODE_DBCPER";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Flow;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Read;

        public GetDbcsForPrescriptionServiceCallDefinition(HiXObjectReference prescriptionTemaplateId)
        {
            _prescriptionTemplateId = prescriptionTemaplateId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, null, null, ServiceDataOptions.IncludeReadOnly);
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "DbcLookUp";

            return await GetService(context).GetDbcsForPrescriptionAsync(_prescriptionTemplateId, queryOptions);
        }
    }
}
