using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Read cache interface.
    /// </summary>
    public interface IReadCache
    {
        /// <summary>
        /// Clears the cache.
        /// </summary>
        void Clear();

        /// <summary>
        /// Invalidates the data for all data types with the specified class id.
        /// </summary>
        void InvalidateClassId(string classId);

        /// <summary>
        /// Reads data from the cache based on the specified key.
        /// </summary>
        /// <param name="key">Read cache key.</param>
        /// <param name="dataType">Type to be deserialized to.</param>
        Task<ReadCacheResult> ReadAsync(ReadCacheKey key, Type dataType);

        /// <summary>
        /// Writes data to the cache based on the specified key.
        /// </summary>
        /// <param name="key">Read cache key.</param>
        /// <param name="data">Data to be written to the cache.</param>
        /// <param name="dataType">The type of data to be serialized.</param>
        /// <param name="dataClassId">The class id of the data to be serialized.</param>
        /// <param name="lifetime">The lifetime of the item.</param>
        Task WriteAsync(ReadCacheKey key, Object data, Type dataType, string dataClassId, TimeSpan lifetime);
    }
}
