/*
 * Exposes the outcome of a callback as an awaitable Task of T.
 */
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera.Interfaces
{
    interface IAwaitableCallBack<T>
    {
        Task<T> Task { get; }
    }
}
