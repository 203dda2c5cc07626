/*
 * Copies the latest camera image out of an ImageReader and passes the bytes to a photo listener.
 */
using Android.Media;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera.Interfaces;
using Java.Lang;
using Java.Nio;
using System;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera
{
    internal class PhotoAvailableListener : Java.Lang.Object, ImageReader.IOnImageAvailableListener
    {
        private readonly IPhotoAvailableListener _listener;

        public PhotoAvailableListener(IPhotoAvailableListener photoAvailableListener)
        {
            _listener = photoAvailableListener ?? throw new ArgumentNullException(nameof(photoAvailableListener));
        }

        public void OnImageAvailable(ImageReader reader)
        {
            byte[]? bytes = new byte[0];

            // Disposing the image releases it back to the reader so that later images can be
            // acquired.
            using (Image image = reader.AcquireLatestImage())
            {
                ByteBuffer buffer = image.GetPlanes()[0].Buffer;
                // The array is sized to the bytes left in the plane's buffer, and only the first
                // plane is copied.
                bytes = new byte[buffer.Remaining()];
                buffer.Get(bytes);
            }

            _listener.SavePhoto(bytes);
        }
    }
}
