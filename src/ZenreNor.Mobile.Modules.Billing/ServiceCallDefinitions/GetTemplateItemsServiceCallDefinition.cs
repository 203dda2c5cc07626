/*
 * Loads the items of one billing template group from the configuration service. It uses a fixed
 * data template and view folder. It is keyed by the ObjectId of the template group supplied to the
 * constructor.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.PlatformServices.Billing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Billing.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IBillingConfigurationServiceAsync), "GetTemplateItemsAsync")]
    [RequiresHasDataTemplate("BillingTemplateItemTemplate")]
    internal class GetTemplateItemsServiceCallDefinition : HasServiceCallDefinition<IBillingConfigurationServiceAsync, ExchangeCollection>, ISupportsCache
    {
        protected override string ResultClassId { get; } = "AMBULANT_VERRSITM";

        public GetTemplateItemsServiceCallDefinition(ITemplateGroup templateGroup)
        {
            TemplateGroup = templateGroup;
        }

        /// <summary>
        /// The property is publicly settable, so the group can be replaced after construction. It
        /// must be non-null when ExecuteCallAsync runs, because its ObjectId is read without a
        /// check.
        /// </summary>
        public ITemplateGroup TemplateGroup { get; set; }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SearchData;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions options = CreateQueryOptions(context, "BillingTemplateItemTemplate", ApplicationInfo.ApplicationViewFolder + "BillingTemplateItem");
            // Whichever group the property holds at call time is the one queried, not necessarily
            // the one passed to the constructor.
            return await GetService(context).GetTemplateItemsAsync(TemplateGroup.ObjectId, options);
        }

        IEnumerable<CacheInput> ISupportsCache.Inputs => null;
    }
}
