/*
 * Wraps a resource dictionary as a cache item that hands it back, directly or as an
 * already-completed ValueTask, only when ResourceDictionary itself is requested.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Data;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Client.Cache 
{
    /// <inheritdoc cref="IViewCacheItem"/>
    public class ResourceCacheItem : IViewCacheItem
    {
        private readonly ResourceDictionary _data;

        /// <inheritdoc cref="ResourceCacheItem"/>
        public ResourceCacheItem(ResourceDictionary data)
        {
            _data = data;
        }

        /// <inheritdoc />
        public T GetValue<T>()
        {
            var type = typeof(T);
            // The check is exact type equality, so asking for a base type or interface of
            // ResourceDictionary still throws.
            if (type == typeof(ResourceDictionary)) return (T)(object)_data;
            throw new NotSupportedException(CommonUtility.GetTypeName(type));
        }

        public ValueTask<T> GetValueAsync<T>()
        {
            var type = typeof(T);            
            // Wrapping the value directly completes the ValueTask synchronously, without
            // allocating a Task.
            if (type == typeof(ResourceDictionary)) return new ValueTask<T>((T)(object)_data);
            throw new NotSupportedException(CommonUtility.GetTypeName(type));
        }
    }
}
