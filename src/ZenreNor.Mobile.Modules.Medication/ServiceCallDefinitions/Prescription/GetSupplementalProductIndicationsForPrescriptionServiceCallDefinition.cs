/*
 * Defines a read-mode, flow-level lookup that returns a collection of ZINDEX_132 objects for a
 * given prescription template reference. ExecuteCallAsync builds query options with read-only data
 * included and sets the SupplementalProductIndicationLookUp data template and view. It then awaits
 * GetSupplementalProductIndicationsForPrescriptionAsync with the stored reference.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    [RequiresHasOperation(typeof(IPrescriptionServiceAsync), nameof(IPrescriptionServiceAsync.GetSupplementalProductIndicationsForPrescriptionAsync))]
    [RequiresHasDataTemplate("SupplementalProductIndicationLookUpDataTemplate")]
    public class GetSupplementalProductIndicationsForPrescriptionServiceCallDefinition : HasCollectionServiceCallDefinition<IPrescriptionServiceAsync>
    {
        /// <summary>
        /// Set once by the constructor and passed unchanged to the service on every execution.
        /// </summary>
        private HiXObjectReference _prescriptionTemplateId;

        protected override string ResultClassId => "ZINDEX_132";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Flow;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Read;

        public GetSupplementalProductIndicationsForPrescriptionServiceCallDefinition(HiXObjectReference prescriptionTemplateId)
        {
            _prescriptionTemplateId = prescriptionTemplateId;
        }
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, null, null, ServiceDataOptions.IncludeReadOnly);
            // This data template matches the one named in RequiresHasDataTemplate above, so
            // changing one without the other puts them out of step.
            queryOptions.DataTemplate = "SupplementalProductIndicationLookUpDataTemplate";
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "SupplementalProductIndicationLookUp";

            return await GetService(context).GetSupplementalProductIndicationsForPrescriptionAsync(_prescriptionTemplateId, queryOptions);
        }
    }
}
