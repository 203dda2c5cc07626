/*
 * Abstract base for versioned resolvers. Subclasses supply the cache identity, the sync and async
 * item resolvers built from an identity and key, and the access-mode flags. The base fixes
 * FileType and keeps the default view platform. NonCachingVersionedViewCache calls
 * GetCacheIdentity first and passes its result to GetItemResolver or GetItemResolverAsync.
 */
namespace ZenreNor.PlatformServices.Client.Cache
{
    public abstract class VersionedResourceResolver : IVersionedViewCacheResolver, IViewCacheResolver
    {
        public VersionedResourceResolver(string defaultViewPlatform)
        {
            DefaultViewPlatform = defaultViewPlatform;
        }

        public string DefaultViewPlatform { get; private set; }


        /// <inheritdoc />
        public string FileType
        {
            get
            {
                // Identical to NonVersionedResourceResolver.FileType.
                return "D90C7A12-4505-47D5-A3A1-373F7DEEE5C5";
            }
        }


        /// <inheritdoc />
        public abstract bool CacheIdentityVersionKeysForCacheType();
        /// <inheritdoc />
        public abstract string GetCacheIdentity();
        /// <inheritdoc />
        public abstract ItemResolver<IViewCacheItem> GetItemResolver( string identity, IViewCacheKey key);
        /// <inheritdoc />
        public abstract ItemResolverAsync<IViewCacheItem> GetItemResolverAsync( string identity, IViewCacheKey key);

        /// <inheritdoc />
        public abstract bool AllowSynchronousAccess { get; }
        /// <inheritdoc />
        public abstract bool AllowAsynchronousAccess { get; }
    }
}
