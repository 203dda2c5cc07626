/*
 * Lists the supplemental product indications available for a prescription draft as a read-only
 * collection. ExecuteCallAsync creates query options with no template or view. It then sets the
 * lookup template declared in the attribute and the lookup view under the application view folder
 * before calling the draft service with the stored reference.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft
{
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.GetSupplementalProductIndicationsForPrescriptionDraftAsync))]
    [RequiresHasDataTemplate("SupplementalProductIndicationLookUpDataTemplate")]
    public class GetSupplementalProductIndicationsForPrescriptionDraftServiceCallDefinition : HasCollectionServiceCallDefinition<IPrescriptionDraftServiceAsync>
    {
        private readonly HiXObjectReference _prescription;
        
        protected override string ResultClassId => "ZINDEX_132";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medication;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ReadOnly;

        public GetSupplementalProductIndicationsForPrescriptionDraftServiceCallDefinition(HiXObjectReference prescription)
        {
            _prescription = prescription;
        }
        
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions queryOptions = CreateQueryOptions(context,
                null,
                null,
                ServiceDataOptions.VersionControl);
            // This is the same literal as in the RequiresHasDataTemplate attribute above. The
            // attribute states the requirement and this line makes the request, so the two must be
            // changed together.
            queryOptions.DataTemplate = "SupplementalProductIndicationLookUpDataTemplate";
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "SupplementalProductIndicationLookUp";

            return await GetService(context)
                .GetSupplementalProductIndicationsForPrescriptionDraftAsync(_prescription, queryOptions);
        }
    }
}
