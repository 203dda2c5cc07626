/*
 * Defines the call that fetches the mobile color scheme from the mobile configuration service at
 * resource level, and marks it as cache-capable through ISupportsCache.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Mobile.Contracts;

namespace ZenreNor.Mobile.Core.XF.Application.ServiceCallDefinitions
{
    /// <summary>
    /// Declares the configuration service operation this definition depends on, which must match
    /// the method invoked in ExecuteCallAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IMobileConfigurationServiceAsync), nameof(IMobileConfigurationServiceAsync.GetMobileColorSchemeAsync))]
    internal class GetColorSchemeServiceCallDefinition : HasServiceCallDefinition<IMobileConfigurationServiceAsync, MobileColorScheme>, ISupportsCache
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Resource;

        protected override Task<MobileColorScheme> ExecuteCallAsync(ServiceCallContext context)
        {
            // GetService resolves the configuration service from the call context, and the color
            // scheme request takes no parameters.
            return GetService(context).GetMobileColorSchemeAsync();
        }

        /// <inheritdoc />
        public IEnumerable<CacheInput> Inputs => null;

        /// <inheritdoc />
        protected override string ResultClassId { get; }
    }
}
