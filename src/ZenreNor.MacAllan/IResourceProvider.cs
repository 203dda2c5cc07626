/*
 * Looks up resource strings by key and reports whether design mode is active.
 */
namespace ZenreNor.MacAllan
{
    interface IResourceProvider
    {
        bool IsInDesignMode { get; }

        string GetResource( string key );

        string TryGetResource( string key );
    }
}
