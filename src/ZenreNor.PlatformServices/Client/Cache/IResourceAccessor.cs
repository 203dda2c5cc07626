/*
 * Declares synchronous and ValueTask lookups of resource dictionaries by string key, plus
 * invalidation of one key or all resources.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Data;

namespace ZenreNor.PlatformServices.Client.Cache
{
    public interface IResourceAccessor : IViewCacheAccsessor
    {
        ResourceDictionary GetResource(string key);
        ValueTask<ResourceDictionary> GetResourceAsync(string key);
        void InvalidateAllResources();
        bool InvalidateResource(string key);
    }
}
