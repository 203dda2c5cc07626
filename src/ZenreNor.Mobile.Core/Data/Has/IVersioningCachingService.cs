using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Client.Connectivity;

namespace ZenreNor.Mobile.Core.Data.Has
{
    /// <summary>
    /// Service to fetch a versioning call and caches the result of it using an <see cref="ICacheFunctionalityService"/>
    /// </summary>
    public interface IVersioningCachingService
    {
        /// <summary>
        /// Checks if the versioning call has already been done and returns the cached value.
        /// If the versioning call has not been done yet, the call is performed.
        /// The result of this call is cached so that this versioning call will only be done once per session.
        /// </summary>
        /// <param name="cacheCategory">The category linked to the versioning cache key</param>
        /// <param name="cacheKey">The key to retrieve from this cache</param>
        /// <param name="versioningCall">The versioning call that needs to be cached</param>
        /// <returns>
        /// The versioning result of the call retrieved and a boolean denoting whether the call is cached.
        /// </returns>
        Task<CallAvailability> FetchVersioningCallAsync(string cacheCategory, string cacheKey, Func<Task<Boolean>> versioningCall);
    }
}
