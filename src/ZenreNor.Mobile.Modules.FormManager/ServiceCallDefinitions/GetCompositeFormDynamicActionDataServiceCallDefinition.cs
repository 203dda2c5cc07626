/*
 * Fetches one composite form by reference from the composite form service, asking for the dynamic
 * action data template with content and metadata. The constructor stores the reference, and
 * ExecuteCallAsync builds view options from the call context and passes both to
 * GetCompositeFormAsync, returning the ExchangeObject the service gives back.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.FormManager.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ICompositeFormServiceAsync), nameof(ICompositeFormServiceAsync.GetCompositeFormAsync))]
    internal class GetCompositeFormDynamicActionDataServiceCallDefinition :
        HasServiceCallDefinition<ICompositeFormServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _compositeFormId;
        /// <summary>
        /// Same operation and result class as the plain composite form call; only this template
        /// name differs, and it selects the dynamic action data shape of the result.
        /// </summary>
        private const string DataTemplate = "CompositeFormDynamicActionDataTemplate";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Cached;

        protected override string ResultClassId { get; } = "FORMBASE_COMPFORM";

        public GetCompositeFormDynamicActionDataServiceCallDefinition(HiXObjectReference compositeFormId)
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
