/*
 * Asks the mobile service whether personalization is available, as a user-level boolean service
 * call. It takes part in caching but supplies no cache inputs.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Mobile.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMobileServiceAsync), nameof(IMobileServiceAsync.CanPersonalizeAsync))]
    internal sealed class CanPersonalizeServiceCallDefinition : HasServiceCallDefinition<IMobileServiceAsync, bool>, ISupportsCache
    {
        public IEnumerable<CacheInput> Inputs => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        /// <summary>
        /// Never assigned, so it stays null.
        /// </summary>
        protected override string ResultClassId { get; }

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context) => await GetService(context).CanPersonalizeAsync();
    }
}
