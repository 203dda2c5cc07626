/*
 * Fetches the default culture string from the system configuration service. It declares no result
 * class id and may perform a live call even in offline mode.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ISystemConfigurationServiceAsync), nameof(ISystemConfigurationServiceAsync.GetDefaultCultureAsync))]
    internal class GetDefaultCultureServiceCallDefinition : HasServiceCallDefinition<ISystemConfigurationServiceAsync, string>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Uses level None, whereas the preferred-culture definition uses User.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.None;

        protected override string ResultClassId => null;

        protected override async Task<string> ExecuteCallAsync(ServiceCallContext context) => await GetService(context).GetDefaultCultureAsync();
    }
}
