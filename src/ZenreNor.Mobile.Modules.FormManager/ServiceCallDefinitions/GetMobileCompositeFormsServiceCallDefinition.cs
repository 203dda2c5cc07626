/*
 * Lists composite forms through GetCompositeFormsAsync, shaping each result by the mobile setting
 * template and requesting content and metadata. No constructor argument is taken, so each
 * execution issues the same query apart from what the call context supplies.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.FormManager.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ICompositeFormServiceAsync), nameof(ICompositeFormServiceAsync.GetCompositeFormsAsync))]
    internal class GetMobileCompositeFormsServiceCallDefinition : HasServiceCallDefinition<ICompositeFormServiceAsync, ExchangeCollection>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Selects the mobile settings shape of each form, unlike the dynamic action data template
        /// used by the other collection call.
        /// </summary>
        private const string DataTemplate = "CompositeFormMobileSettingTemplate";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Cached;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, DataTemplate, null, ServiceDataOptions.ContentAndMetadata );
            return await GetService(context).GetCompositeFormsAsync(options);
        }

        protected override string ResultClassId { get; } = "FORMBASE_COMPFORM";
    }
}
