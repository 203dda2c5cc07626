namespace ZenreNor.PlatformServices.Client.Cache
{
    /// <summary>
    /// Marks an accessor interface that can be registered with and looked up from a
    /// <see cref="ViewCacheAccessorBase"/>.
    /// </summary>
    public interface IViewCacheAccsessor
    {
    }
}
