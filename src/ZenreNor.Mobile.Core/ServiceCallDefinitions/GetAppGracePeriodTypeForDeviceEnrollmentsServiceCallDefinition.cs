/*
 * Asks the system configuration service which grace period type applies to device enrollments. It
 * runs at user level and declares no result class id. It opts into caching with a null input list
 * and may perform a live call even in offline mode.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ISystemConfigurationServiceAsync), nameof(ISystemConfigurationServiceAsync.GetAppGracePeriodTypeForDeviceEnrollmentsAsync))]
    internal class GetAppGracePeriodTypeForDeviceEnrollmentsServiceCallDefinition : HasServiceCallDefinition<ISystemConfigurationServiceAsync, AppGracePeriodType>, ISupportsCache, IPerformLiveCallDuringOfflineMode
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        protected override string ResultClassId => null;

        /// <summary>
        /// Returns null rather than an empty sequence, so no cache inputs are supplied.
        /// </summary>
        public IEnumerable<CacheInput> Inputs => null;

        protected override async Task<AppGracePeriodType> ExecuteCallAsync(ServiceCallContext context) => await GetService(context).GetAppGracePeriodTypeForDeviceEnrollmentsAsync();
    }
}
