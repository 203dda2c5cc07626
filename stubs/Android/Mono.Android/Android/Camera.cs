// Stand-in for the device's camera (the camera hardware that the app's CameraPreviewRenderer drives through camera2 on a
// phone): the device has a camera while its folder holds camera.jpg, the picture the camera sees, and a photo taken is
// that picture. The launcher's `camera PATH` puts a picture there and `camera off` takes the camera away; the launcher's
// screen answers the app's camera preview (its TakePhotoEvent) with the picture, as the renderer answers with the JPEG
// it captured. Without camera.jpg the device has no camera (the camera2 list stays empty, see Hardware.cs).
using System.IO;
using Android.Runtime;

namespace Android.Hardware
{
    /// <summary>
    /// The device's camera: the picture it sees, kept in the device folder.
    /// </summary>
    public static class DeviceCamera
    {
        /// <summary>The picture that the camera sees (camera.jpg in the device folder).</summary>
        public static string Picture => Path.Combine(DeviceStorage.Root, "camera.jpg");

        /// <summary>Whether the device has a camera: while it sees a picture.</summary>
        public static bool IsPresent => File.Exists(Picture);

        /// <summary>Points the camera at the picture file; null takes the camera away.</summary>
        public static void Sees(string path)
        {
            if (path == null)
            {
                File.Delete(Picture);
            }
            else
            {
                File.Copy(path, Picture, true);
            }
        }

        /// <summary>A photo: the bytes of the picture the camera sees (none without a camera).</summary>
        public static byte[] TakePhoto() => IsPresent ? File.ReadAllBytes(Picture) : new byte[0];
    }
}
