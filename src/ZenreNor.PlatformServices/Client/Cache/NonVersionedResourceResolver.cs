/*
 * Abstract base for resolvers that return items by key alone. Subclasses supply the two fetch
 * methods and the access-mode flags. The base fixes FileType and keeps the default view platform.
 */
namespace ZenreNor.PlatformServices.Client.Cache
{
    public abstract class NonVersionedResourceResolver : INonVersionedViewCacheResolver, IViewCacheResolver
    {
        public NonVersionedResourceResolver(string defaultViewPlatform)
        {
            DefaultViewPlatform = defaultViewPlatform;
        }

        public string DefaultViewPlatform { get; private set; }


        /// <inheritdoc />
        public string FileType
        {
            get
            {
                // The same literal as VersionedResourceResolver.FileType, so both resolver kinds
                // share one bucket in caches and invalidation keyed by FileType.
                return "D90C7A12-4505-47D5-A3A1-373F7DEEE5C5";
            }
        }

        /// <inheritdoc />
        public abstract IViewCacheItem GetItem(IViewCacheKey key);

        /// <inheritdoc />
        public abstract System.Threading.Tasks.ValueTask<IViewCacheItem> GetItemAsync(IViewCacheKey key);

        /// <inheritdoc />
        public abstract bool AllowSynchronousAccess { get; }
        /// <inheritdoc />
        public abstract bool AllowAsynchronousAccess { get; }
    }
}
