using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.SystemResources.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition to get the FEESTDAG (Holiday)
    /// </summary>
    public class GetHolidaysWithoutCachingServiceCallDefinition : GetHolidaysServiceCallDefinition
    {
        /// <summary>
        /// Gets the cache mode.
        /// </summary>
        /// <value>The cache mode.</value>
        protected override ServiceCallDefinitionCacheMode CacheMode { get; }
    }
}
