/*
 * Requests dynamic action data for the collection of composite forms through
 * GetCompositeFormsDynamicActionDataAsync, with no per-form reference. Its only input is the call
 * context, from which query options are built with the dynamic action data template and content
 * plus metadata.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.FormManager.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ICompositeFormServiceAsync), nameof(ICompositeFormServiceAsync.GetCompositeFormsDynamicActionDataAsync))]
    internal class GetCompositeFormsDynamicActionDataServiceCallDefinition : HasServiceCallDefinition<ICompositeFormServiceAsync, ExchangeCollection>, IPerformLiveCallDuringOfflineMode
    {
        private const string DataTemplate = "CompositeFormDynamicActionDataTemplate";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Cached;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Uses query options, as the other collection call does, rather than the view options
            // used by the single-form calls.
            var options = CreateQueryOptions(context, DataTemplate, null, ServiceDataOptions.ContentAndMetadata);
            return await GetService(context).GetCompositeFormsDynamicActionDataAsync(options);
        }

        protected override string ResultClassId { get; } = "FORMBASE_COMPFORM";
    }
}
