/*
 * Extends the view cache resolver contract with a cache identity string and synchronous and
 * asynchronous item resolvers obtained per identity and cache key.
 */
namespace ZenreNor.PlatformServices.Client.Cache
{
    public interface IVersionedViewCacheResolver : IViewCacheResolver
    {
        bool CacheIdentityVersionKeysForCacheType();
        string GetCacheIdentity();
        ItemResolver<IViewCacheItem> GetItemResolver(string identity, IViewCacheKey key);
        ItemResolverAsync<IViewCacheItem> GetItemResolverAsync(string identity, IViewCacheKey key);
    }
}
