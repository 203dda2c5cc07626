/*
 * Retrieves a prepared stream for a composite form as a string by passing the stored form
 * reference and stream name straight to GetPreparedStreamAsync. Unlike the other form calls, it
 * builds no view or query options, declares no result class, and runs at the Aggregated level
 * rather than Cached.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.FormManager.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ICompositeFormServiceAsync), nameof(ICompositeFormServiceAsync.GetPreparedStreamAsync))]
    internal class GetStreamServiceCallDefinition : HasServiceCallDefinition<ICompositeFormServiceAsync, string>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _compositeFormId;
        /// <summary>
        /// Passed to the service unchanged, with no check here for null or empty values.
        /// </summary>
        private readonly string _stream;

        public GetStreamServiceCallDefinition(HiXObjectReference compositeFormId, string stream)
        {
            _compositeFormId = compositeFormId;
            _stream = stream;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Aggregated;

        protected override async Task<string> ExecuteCallAsync(ServiceCallContext context)
        {
            return await GetService(context).GetPreparedStreamAsync(_compositeFormId, _stream);
        }
    }
}
