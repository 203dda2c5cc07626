using ZenreNor.PlatformServices.Client.Cache;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Exposes the view cache that holds views available offline.
    /// </summary>
    internal interface IHasCacheService
    {
        /// <summary>
        /// Represents all cached views that are offline available.
        /// </summary>
        DefaultViewCacheAccessor OfflineViewCacheAccessor { get; }
    }
}
