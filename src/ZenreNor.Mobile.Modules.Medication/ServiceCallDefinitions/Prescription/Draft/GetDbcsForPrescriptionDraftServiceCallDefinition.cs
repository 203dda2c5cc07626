/*
 * Reads, without changing data, a collection the medication service returns for a prescription
 * draft, using the DbcLookUp view under the application view folder. No data template is declared
 * or set. The query options therefore keep the null template passed to CreateQueryOptions.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft
{
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.GetDbcsForPrescriptionDraftAsync))]
    public class GetDbcsForPrescriptionDraftServiceCallDefinition : HasCollectionServiceCallDefinition<IPrescriptionDraftServiceAsync>
    {
        private readonly HiXObjectReference _prescription;


        protected override string ResultClassId => "EPISODE_DBCPER";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medication;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ReadOnly;

        public GetDbcsForPrescriptionDraftServiceCallDefinition(HiXObjectReference prescription)
        {
            _prescription = prescription;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, 
                null, 
                null, 
                ServiceDataOptions.VersionControl);
            // The view is set after the options are created, because CreateQueryOptions was given
            // null for it. The name is the folder followed directly by DbcLookUp, with no
            // separator added.
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "DbcLookUp";

            return await GetService(context).GetDbcsForPrescriptionDraftAsync(_prescription, queryOptions);
        }
    }
}
