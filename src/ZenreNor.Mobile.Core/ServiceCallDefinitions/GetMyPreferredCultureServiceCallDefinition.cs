/*
 * Fetches the current user's preferred culture string from the system configuration service. It
 * may call live in offline mode and declares no result class id.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ISystemConfigurationServiceAsync), nameof(ISystemConfigurationServiceAsync.GetMyPreferredCultureAsync))]
    internal class GetMyPreferredCultureServiceCallDefinition : HasServiceCallDefinition<ISystemConfigurationServiceAsync, string>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Runs at User level, while the default-culture definition runs at None.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        protected override string ResultClassId => null;

        protected override async Task<string> ExecuteCallAsync(ServiceCallContext context) => await GetService(context).GetMyPreferredCultureAsync();
    }
}
