/*
 * Properties of a resolver: its default view platform, file type, and permitted sync or async
 * access.
 */
namespace ZenreNor.PlatformServices.Client.Cache
{
    public interface IViewCacheResolver
    {
        string DefaultViewPlatform { get; }
        string FileType { get; }
        bool AllowSynchronousAccess { get; }
        bool AllowAsynchronousAccess { get; }
    }
}
