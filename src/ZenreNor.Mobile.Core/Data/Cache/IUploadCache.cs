using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Upload cache interface.
    /// </summary>
    public interface IUploadCache
    {
        /// <summary>
        /// Writes a service call to the cache.
        /// </summary>
        /// <param name="call">The service call.</param>
        /// <param name="context">The service call context.</param>
        /// <returns>The number of cached items after executing this call.</returns>
        Task<int?> WriteAsync(ISupportsCache call, ServiceCallContext context);

        /// <summary>
        /// Creates a definition from a cached service call.
        /// </summary>
        /// <param name="call">The service call.</param>
        Task<IServiceCallDefinition> CreateDefinitionAsync(StoredUploadServiceCall call);

        /// <summary>
        /// Clears this instance.
        /// </summary>
        Task ClearAsync();

        /// <summary>
        /// Gets all cache items.
        /// </summary>
        Task<IEnumerable<StoredUploadServiceCall>> GetAllAsync();

        /// <summary>
        /// Removes an item from the cache.
        /// </summary>
        /// <param name="call">The service call.</param>
        /// <returns>The number of cached items after executing this call.</returns>
        Task<int> RemoveItemFromCache(StoredUploadServiceCall call);

        /// <summary>
        /// Checks if the database currently contains any uploadable items.
        /// </summary>
        /// <returns> <see langword="true"/> when database is non-empty, <see langword="false"/> otherwise. </returns>
        Task<bool> HasUploads();
    }
}
