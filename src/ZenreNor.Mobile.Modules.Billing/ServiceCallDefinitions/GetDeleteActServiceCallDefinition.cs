/*
 * Deletes a billing act through the billing service, using whichever of two delete operations the
 * server reports as available. ExecuteCallAsync probes the newer operation first and then the
 * older one. If neither exists, it returns a failed result with a localized message. The newer
 * operation's own result is passed straight back. The older operation returns nothing, so its
 * outcome is wrapped in a local result.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.PlatformServices.Billing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Billing.ServiceCallDefinitions
{
    internal class GetDeleteActServiceCallDefinition : HasServiceCallDefinition<IBillingServiceAsync, ExchangeObjectWithStatus<PostObjectStatus>>, ISupportsCache
    {
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.OnlyOnTemplateChange;

        public GetDeleteActServiceCallDefinition(IPatientInfo patient, IActInfo act)
        {
            Patient = patient;
            Act = act;
        }

        private const string BillingAmbTemplateV1 = "BillingAmbTemplate";

        private string _availableOperation;

        private IActInfo Act { get; }

        private IPatientInfo Patient { get; }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ViewPatient;

        protected override string ResultClassId { get; }

        protected override async Task<ExchangeObjectWithStatus<PostObjectStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            // Reset on every call so that a choice made by an earlier call does not carry over
            // when neither operation exists now.
            _availableOperation = string.Empty;
            if (await VersionChecker.ServiceOperationsExistsAsync("DeleteActWithResultAsync"))
            {
                _availableOperation = "DeleteActWithResultAsync";
            }
            else if (await VersionChecker.ServiceOperationsExistsAsync("DeleteActAsync"))
            {
                _availableOperation = "DeleteActAsync";
            }

            var result = new ExchangeObjectWithStatus<PostObjectStatus> { Status = PostObjectStatus.Complete };

            // Fail is the default for every path below; only a successful call to the older
            // operation sets Complete.
            result.Status = PostObjectStatus.Fail;
            var resourceService = ServiceLocator.Default.GetService<IResourceService>();
            if (string.IsNullOrEmpty(_availableOperation))
            {
                result.Message = resourceService.GetResource("Billing", "Delete_NoAction");
                return result;
            }

            ServiceViewOptions options = CreateViewOptions(context, BillingAmbTemplateV1, ApplicationInfo.ApplicationViewFolder + "BillingAmb", ServiceDataOptions.TemplateData);
            if (_availableOperation == "DeleteActWithResultAsync")
            {
                // The service's result is returned as is, so the local result and its messages are
                // not used here, and exceptions from this call are not caught.
                return await GetService(context).DeleteActWithResultAsync(Act.ObjectId, options);
            }

            // The older operation has no result to report, so success is taken to mean it returned
            // without throwing.
            try
            {
                await GetService(context).DeleteActAsync(Act.ObjectId, options);
                result.Status = PostObjectStatus.Complete;
                return result;
            }
            catch
            {
                // Any exception from the older operation becomes a Fail result with a localized
                // message instead of propagating to the caller.
                result.Message = resourceService.GetResource("Billing", "Delete_Fail");
                return result;
            }
        }

        IEnumerable<CacheInput> ISupportsCache.Inputs => null;
    }
}
