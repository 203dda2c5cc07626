namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Download cache interface.
    /// </summary>
    public interface IDownloadCache
    {
        /// <summary>
        /// Reads the cached item for a service call.
        /// </summary>
        /// <param name="call">The service call.</param>
        /// <param name="context">The service call context.</param>
        System.Threading.Tasks.Task<object> ReadAsync(ISupportsCache call, ServiceCallContext context);

        /// <summary>
        /// Writes a service call to the cache.
        /// </summary>
        /// <param name="call">The service call.</param>
        /// <param name="result">The service call result.</param>
        /// <param name="context">The service call context.</param>
        System.Threading.Tasks.Task WriteAsync(ISupportsCache call, object result, ServiceCallContext context);

        /// <summary>
        /// Clears this instance.
        /// </summary>
        System.Threading.Tasks.Task ClearAsync();
    }
}
