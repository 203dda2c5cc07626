/*
 * Wraps a camera capture callback in a Task. The task completes with the capture request on
 * success and with null on failure, so callers check for null instead of catching an exception.
 */
using System.Threading.Tasks;
using Android.Hardware.Camera2;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera.Interfaces;
using static Android.Hardware.Camera2.CameraCaptureSession;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera
{
  internal class CameraCapturePhoto : CaptureCallback, IAwaitableCallBack<CaptureRequest>
  {
    private readonly TaskCompletionSource<CaptureRequest> _taskCompletionSource;

    public Task<CaptureRequest> Task => _taskCompletionSource.Task;

    public CameraCapturePhoto()
    {
      _taskCompletionSource = new TaskCompletionSource<CaptureRequest>();
    }

    public override void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request, TotalCaptureResult result)
    {
      base.OnCaptureCompleted(session, request, result);
      // TrySetResult keeps only the first outcome, so later completed or failed captures reported
      // to the same callback leave the task unchanged.
      _taskCompletionSource.TrySetResult(request);
    }

    public override void OnCaptureFailed(CameraCaptureSession session, CaptureRequest request, CaptureFailure failure)
    {
      base.OnCaptureFailed(session, request, failure);
      // A failed capture yields a null result rather than a faulted or canceled task.
      _taskCompletionSource.TrySetResult(null);
    }
  }
}
