namespace ZenreNor.Mobile.Core.Data
{
    using ZenreNor.PlatformServices.Client.Cache;

    /// <summary>
    /// Indicates the type can provide a context for its members.
    /// </summary>
    public interface IInternalHasContext : IHasContext
    {
        /// <summary>
        /// The cache in which to put and retrieve data from the server.
        /// </summary>
        ViewCacheAccessorBase ViewCacheAccessor { get; }

        /// <summary>
        /// The cache in which to put and retrieve data from the server when operating offline.
        /// </summary>
        ViewCacheAccessorBase OfflineViewCacheAccessor { get; }              
    }
}
