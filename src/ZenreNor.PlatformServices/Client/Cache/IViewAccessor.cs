/*
 * Declares how callers fetch view objects, either by view identity or by view URI and class id
 * with an optional mode, synchronously or as ValueTask, and how they drop cached views.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Client.Cache
{
    public interface IViewAccessor : IViewCacheAccsessor
    {
        ViewObject GetView(ViewIdentity viewId);
        ViewObject GetView(string viewUri, string classId);
        ViewObject GetView(string viewUri, string classId, string mode);

        ValueTask<ViewObject> GetViewAsync(ViewIdentity viewId);
        ValueTask<ViewObject> GetViewAsync(string viewUri, string classId);
        ValueTask<ViewObject> GetViewAsync(string viewUri, string classId, string mode);

        void InvalidateAllViews();
        bool InvalidateView(string viewUri);
        bool InvalidateView(string viewUri, string mode);
        /// <summary>
        /// Empty views are invalidated by class id rather than by view URI, with and without a
        /// mode.
        /// </summary>
        bool InvalidateEmptyView(string classId);
        bool InvalidateEmptyView(string classId, string mode);
    }
}
