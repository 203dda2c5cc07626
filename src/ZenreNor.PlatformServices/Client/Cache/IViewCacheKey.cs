namespace ZenreNor.PlatformServices.Client.Cache
{
    /// <summary>
    /// Identifies one item in a view cache. Implementations compare by value through Equals and
    /// GetHashCode, since the caches use the keys in dictionaries and sets.
    /// </summary>
    public interface IViewCacheKey
    {
    }
}
