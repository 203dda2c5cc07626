/*
 * Asks the mobile service whether pending uploads may be removed, as a user-level boolean service
 * call. It takes part in caching with no inputs, and unlike the personalization check it sets its
 * own default result.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Mobile.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMobileServiceAsync), nameof(IMobileServiceAsync.CanRemovePendingUploadsAsync))]
    internal sealed class CanRemovePendingUploadsServiceCaller : HasServiceCallDefinition<IMobileServiceAsync, bool>, ISupportsCache
    {
        public IEnumerable<CacheInput> Inputs => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        protected override string ResultClassId { get; }

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context) => await GetService(context).CanRemovePendingUploadsAsync();

        /// <summary>
        /// Replaces the base class default result with true. When that default is used is decided
        /// in the base class.
        /// </summary>
        protected override bool DefaultResult { get; } = true;
    }
}
