/*
 * A cached value that callers read as any requested type, synchronously or asynchronously.
 */
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Client.Cache
{
    public interface IViewCacheItem
    {
        T GetValue<T>();
        ValueTask<T> GetValueAsync<T>();
    }
}
