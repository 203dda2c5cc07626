using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities
{
    /// <summary>
    /// Service call definition which will perform a call to PlatformServices to IsNonClientAcitivtyMutationEnabled to find out if the non client activity mutation is enabled.
    /// </summary>
    [RequiresHasOperation(typeof(IResourcePlanningConfigurationServiceAsync), nameof(IResourcePlanningConfigurationServiceAsync.IsNonClientAcitivtyMutationEnabledAsync))]
    internal class IsNonClientActivityMutationEnabledServiceCallDefinition : HasServiceCallDefinition<IResourcePlanningConfigurationServiceAsync, bool>, ISupportsCache
    {
        /// <summary>
        /// Returning null means no inputs are declared for caching, so there is a single cache
        /// entry for this parameterless call.
        /// </summary>
        public IEnumerable<CacheInput> Inputs => null;

        /// <summary>
        /// Offline mode is allowed because the answer may be served from the cache.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllowCallInOfflineMode;

        public IsNonClientActivityMutationEnabledServiceCallDefinition()
        {
        }

        /// <inheritdoc />
        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // Calls the service member under its misspelled name, which must stay as it is to
            // match the interface.
            return GetService(context).IsNonClientAcitivtyMutationEnabledAsync();
        }
    }
}
