/*
 * Fetches one composite form by reference through GetCompositeFormAsync using the standard
 * composite form template. The reference is fixed at construction, and each execution builds fresh
 * view options from the call context, requesting content and metadata, before making the call.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.FormManager.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ICompositeFormServiceAsync), nameof(ICompositeFormServiceAsync.GetCompositeFormAsync))]
    internal class GetCompositeFormServiceCallDefinition :
        HasServiceCallDefinition<ICompositeFormServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _compositeFormId;
        /// <summary>
        /// Differs from the dynamic action data variant only in this template name.
        /// </summary>
        private const string DataTemplate = "CompositeFormTemplate";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Cached;

        protected override string ResultClassId { get; } = "FORMBASE_COMPFORM";

        public GetCompositeFormServiceCallDefinition(HiXObjectReference compositeFormId)
        {
            _compositeFormId = compositeFormId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, DataTemplate, null, ServiceDataOptions.ContentAndMetadata);
            return await GetService(context).GetCompositeFormAsync(_compositeFormId, viewOptions);
        }
    }
}
