/*
 * Fetches the anonymous call prefix string from the routing configuration service as a user-level
 * call. It declares no result class id and takes no part in caching.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Routing.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IRoutingConfigurationServiceAsync), nameof(IRoutingConfigurationServiceAsync.GetAnonymousCallPrefixAsync))]
    internal class GetAnonymousCallPrefixServiceCallDefinition : HasServiceCallDefinition<IRoutingConfigurationServiceAsync, string>
    {
        protected override string ResultClassId => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        /// <summary>
        /// Awaits the service task and returns its string unchanged.
        /// </summary>
        protected override async Task<string> ExecuteCallAsync(ServiceCallContext context) => await GetService(context).GetAnonymousCallPrefixAsync();
    }
}
