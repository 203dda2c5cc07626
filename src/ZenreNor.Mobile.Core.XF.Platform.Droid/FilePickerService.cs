/*
 * Returns the bytes of an image the user picks through the main activity's content launcher. A
 * one-shot callback is registered before launching, and it completes the returned task with the
 * image data, or with null when the pick is cancelled.
 */
using System.IO;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Apps;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    /// <summary>
    /// Lets the user pick an image with Android's content picker (the main activity's GetContent launcher).
    /// </summary>
    public class FilePickerService : IFilePickerService
    {
        private readonly BaseMainActivity _mainActivity;

        public FilePickerService(BaseMainActivity mainActivity)
        {
            _mainActivity = mainActivity;
        }

        /// <inheritdoc />
        public Task<byte[]> GetImageDataAsync()
        {
            var result = new TaskCompletionSource<byte[]>();
            // registrationId is declared before registering so that the callback can unregister
            // itself after its first result.
            int registrationId = 0;
            registrationId = _mainActivity.GetContentActivityResultCallback.RegisterCallback(uri =>
            {
                _mainActivity.GetContentActivityResultCallback.UnregisterCallback(registrationId);
                if (uri == null)
                {
                    // Cancelled: no image.
                    result.SetResult(null);
                    return;
                }

                using (var stream = _mainActivity.ContentResolver.OpenInputStream(uri))
                using (var data = new MemoryStream())
                {
                    // The whole stream is buffered in memory, so a large image is held in full as
                    // one byte array.
                    stream.CopyTo(data);
                    result.SetResult(data.ToArray());
                }
            });
            _mainActivity.GetContentActivityLauncher.Launch(new Java.Lang.String("image/*"));
            return result.Task;
        }
    }
}
