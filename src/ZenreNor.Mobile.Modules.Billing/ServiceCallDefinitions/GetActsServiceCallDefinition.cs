/*
 * Fetches a paged collection of ambulant acts from the billing service at organization level, with
 * the newest acts first. ExecuteCallAsync picks a data template by availability. It then builds
 * query options from the call context, that template and the BillingAmb view folder, and passes
 * them to GetActsAsync on the service resolved from the context.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Billing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Billing.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IBillingServiceAsync), nameof(IBillingServiceAsync.GetActsAsync))]
    internal class GetActsServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IBillingServiceAsync>, ISupportsCache
    {
        public const string BillingAmbTemplate = "BillingAmbTemplate";
        private const string BillingAmbTemplateV2 = "BillingAmbTemplateV2";
        private string _dataTemplate;
        protected override string ResultClassId { get; } = "AMBULANT_VERRICHT";

        protected override async Task<ExchangeCollection> ExecuteCallAsync(
            ServiceCallContext context)
        {
            // The V2 template wins when both exist. If neither exists, _dataTemplate keeps the
            // value left by an earlier call on this instance, or null on the first call.
            if (await VersionChecker.DataTemplatesExistsAsync(BillingAmbTemplateV2))
            {
                _dataTemplate = BillingAmbTemplateV2;
            }
            else if (await VersionChecker.DataTemplatesExistsAsync(BillingAmbTemplate))
            {
                _dataTemplate = BillingAmbTemplate;
            }

            var queryOptions = CreateQueryOptions(context, _dataTemplate, $"{ApplicationInfo.ApplicationViewFolder}BillingAmb");
             // Sorting on Datum descending puts the most recent acts first.
             queryOptions.SortOptions.Add(new SortOption("Datum", SortDirection.Descending));

            var service = GetService(context);
            return await service.GetActsAsync(queryOptions);
        }

        IEnumerable<CacheInput> ISupportsCache.Inputs => null;
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Organization;
    }
}
