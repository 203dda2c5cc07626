namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Defintion for the caching mode of the service call definition.
    /// </summary>
    public enum ServiceCallDefinitionCacheMode
    {
        /// <summary>
        /// Caching is not allowed.
        /// </summary>
        NotAllowed,

        /// <summary>
        /// Caching is allowed.
        /// </summary>
        Allowed,
        CacheOff,
        CacheOnly,
        Default,
        Disabled,
        DontRefresh,
        NoCache,
        NoCaching,
        None,
        OnlyCacheResult,
        UseLocalCache,
    }
}
