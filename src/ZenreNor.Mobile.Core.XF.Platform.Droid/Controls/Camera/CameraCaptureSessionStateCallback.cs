/*
 * Wraps capture session configuration in a Task. The task completes with the configured session,
 * or is canceled when configuration fails.
 */
using System.Threading.Tasks;
using Android.Hardware.Camera2;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera.Interfaces;
using static Android.Hardware.Camera2.CameraCaptureSession;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera
{
  internal class CameraCaptureSessionStateCallback : StateCallback, IAwaitableCallBack<CameraCaptureSession>
  {
    private readonly TaskCompletionSource<CameraCaptureSession> _taskCompletionSource;

    public Task<CameraCaptureSession> Task => _taskCompletionSource.Task;

    public CameraCaptureSessionStateCallback()
    {
      _taskCompletionSource = new TaskCompletionSource<CameraCaptureSession>();
    }

    public override void OnConfigured(CameraCaptureSession session)
    {
      // The first callback decides the outcome; any later configure callbacks are ignored by
      // TrySetResult.
      _taskCompletionSource.TrySetResult(session);
    }

    public override void OnConfigureFailed(CameraCaptureSession session)
    {
      // Cancelling makes an await throw TaskCanceledException, which differs from the device and
      // capture callbacks that report failure as null.
      _taskCompletionSource.TrySetCanceled();
    }
  }
}
