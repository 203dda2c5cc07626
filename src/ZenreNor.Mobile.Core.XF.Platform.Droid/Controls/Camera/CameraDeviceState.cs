/*
 * Wraps opening a camera device in a Task. The task gives the opened CameraDevice, or gives null
 * after the device is closed on disconnect or error.
 */
using System.Threading.Tasks;
using Android.Hardware.Camera2;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera.Interfaces;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera
{
  internal class CameraDeviceState : CameraDevice.StateCallback, IAwaitableCallBack<CameraDevice>
  {
    private readonly TaskCompletionSource<CameraDevice> _taskCompletionSource;

    public Task<CameraDevice> Task => _taskCompletionSource.Task;

    public CameraDeviceState()
    {
      _taskCompletionSource = new TaskCompletionSource<CameraDevice>();
    }

    public override void OnDisconnected(CameraDevice camera)
    {
      // The device is closed here because the caller only receives null and cannot close it later.
      // A disconnect and an error look the same to the awaiting code.
      camera.Close();
      _taskCompletionSource.TrySetResult(null);
    }

    public override void OnError(CameraDevice camera, [Android.Runtime.GeneratedEnum] CameraError error)
    {
      camera.Close();
      _taskCompletionSource.TrySetResult(null);
    }

    public override void OnOpened(CameraDevice camera)
    {
      // The caller takes ownership of the opened camera and is responsible for closing it.
      _taskCompletionSource.TrySetResult(camera);
    }
  }
}
