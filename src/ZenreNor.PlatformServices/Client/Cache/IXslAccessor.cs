/*
 * Declares fetching XSL text for a view URI and view mode, synchronously or as ValueTask, and
 * invalidating one pair or all.
 */
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Client.Cache
{
    public interface IXslAccessor : IViewCacheAccsessor
    {
        string GetXsl(string viewUri, string viewMode);
        ValueTask<string> GetXslAsync(string viewUri, string viewMode);

        void InvalidateAllXsl();
        bool InvalidateXsl(string viewUri, string viewMode);
    }
}
