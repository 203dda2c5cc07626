/*
 * Internal contract exposing a single read-only flag, IsMainActiveView.
 */
namespace ZenreNor.Mobile.Core.Services.Interface
{
    internal interface ISupportsViewManager
    {
        bool IsMainActiveView { get; }
    }
}
