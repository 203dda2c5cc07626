/*
 * Base for callbacks passed to Java APIs. Each one exposes a Task that subclasses complete through
 * the protected TaskCompletionSource.
 */
using System.Threading.Tasks;
using Java.Lang;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera.Interfaces;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera
{
  internal class AwaitableCallBack<T> : Object, IAwaitableCallBack<T>
  {
    protected TaskCompletionSource<T> TaskCompletionSource { get; set; }

    public Task<T> Task => TaskCompletionSource.Task;

    /// <summary>
    /// Only subclasses can create it. Each instance gets its own source, so its Task completes at
    /// most once.
    /// </summary>
    protected AwaitableCallBack()
    {
      TaskCompletionSource = new TaskCompletionSource<T>();
    }
  }
}
