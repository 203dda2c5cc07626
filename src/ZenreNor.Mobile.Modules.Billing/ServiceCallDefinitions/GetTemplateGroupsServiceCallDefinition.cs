/*
 * Loads billing template groups. It prefers the reference-based operation, called with the
 * patient's id, over the general operation. ExecuteCallAsync first probes which operation the
 * server offers. It then asks the version checker to choose among three data template names before
 * building the query options.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.PlatformServices.Billing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Billing.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IBillingConfigurationServiceAsync), "GetTemplateGroupsAsync")]
    internal class GetTemplateGroupsServiceCallDefinition : HasServiceCallDefinition<IBillingConfigurationServiceAsync, ExchangeCollection>, ISupportsCache
    {
        public const string BillingTemplateGroupTemplateV1 = "BillingTemplateGroupTemplate";

        private const string BillingTemplateGroupTemplateV2 = "BillingTemplateGroupTemplateV2";

        private const string BillingTemplateGroupTemplateV3 = "BillingTemplateGroupTemplateV3";

        private string _dataTemplate;
        private string _availableOperation;

        private IPatientInfo Patient { get; }

        protected override string ResultClassId { get; } = "AMBULANT_VERRSJGR";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SearchData;

        public GetTemplateGroupsServiceCallDefinition(IPatientInfo patient)
        {
            Patient = patient;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Reset on each call so that an operation found by an earlier call is not reused if
            // the server no longer reports it.
            _availableOperation = string.Empty;
            if(await VersionChecker.ServiceOperationsExistsAsync("GetTemplateGroupsForReferenceAsync"))
            {
                _availableOperation = "GetTemplateGroupsForReferenceAsync";
            }
            else if (await VersionChecker.ServiceOperationsExistsAsync("GetTemplateGroupsAsync"))
            {
                _availableOperation = "GetTemplateGroupsAsync";
            }
            // Candidates are passed from V3 down to V1. The cast throws InvalidCastException if
            // VersionChecker is not a HasVersionChecker.
            _dataTemplate = await ((HasVersionChecker)VersionChecker).DataTemplateVersionerAsync(BillingTemplateGroupTemplateV3, BillingTemplateGroupTemplateV2, BillingTemplateGroupTemplateV1);
            ServiceQueryOptions options = CreateQueryOptions(context, _dataTemplate, ApplicationInfo.ApplicationViewFolder + "BillingTemplateGroup");
            if (_availableOperation == "GetTemplateGroupsForReferenceAsync")
            {
                // Without a patient or patient id, the reference operation cannot be called. Null
                // is returned rather than falling back to the general operation.
                if (Patient != null && Patient.ObjectId != null)
                {
                    return await GetService(context).GetTemplateGroupsForReferenceAsync(Patient.ObjectId, options);
                }
                return null;
            }
            // Reached when only the general operation was found, and also when neither probe
            // succeeded.
            return await GetService(context).GetTemplateGroupsAsync(options);
        }

        IEnumerable<CacheInput> ISupportsCache.Inputs => null;
    }
}
