/*
 * Resizes images on Android. Both resize methods decode the bytes to a Bitmap, ask GetNewSize for
 * a target that keeps the aspect ratio, and encode the result as JPEG. The PhotoResult variant
 * also applies the photo's rotation and a clamped quality. Barcode bitmap creation throws
 * NotSupportedException.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Graphics;
using ZenreNor.Mobile.Core.Interop;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;
using ZXing;
using static ZXing.Result;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    public class AndroidImageManipulation : ISupportsImageManipulation
    {
        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

        public Task<BinaryBitmap> GetBinaryBitmapAsync(byte[] imageData)
        {
            throw new NotSupportedException("Android is not supported yet");
        }

        public Task<byte[]> ResizeImageNativeAsync(byte[] originalImage, double requestedWidth, double requestedHeight)
        {
            var originalImageOptions = new BitmapFactory.Options
            {
                InPurgeable = true,
            };

            var originalBitmap = BitmapFactory.DecodeByteArray(originalImage, 0, originalImage.Length, originalImageOptions);
            var originalSize = new Size(originalBitmap.Width, originalBitmap.Height);
            var preferredSize = new Size(requestedWidth, requestedHeight);
            var newSize = GetNewSize(originalSize, preferredSize);

            var scaledBitmap = Bitmap.CreateScaledBitmap(originalBitmap, (int)newSize.Width, (int) newSize.Height, true);
            // CreateScaledBitmap can hand back the same instance when the size is unchanged. The
            // original is recycled only when it differs, since recycling it would also destroy the
            // bitmap about to be compressed.
            if (!scaledBitmap.Equals(originalBitmap))
            {
                originalBitmap.Recycle();
            }

            using (var resizedImage = new MemoryStream())
            {
                // Always encodes at quality 100, unlike the PhotoResult variant.
                scaledBitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, resizedImage);
                scaledBitmap.Recycle();
                
                return Task.FromResult(resizedImage.ToArray());
            }
        }

        public async Task<PhotoResult> ResizeJpegImageNativeAsync(PhotoResult photo, double requestedWidth, double requestedHeight, int quality = 100)
        {
            using (var original = await BitmapFactory.DecodeByteArrayAsync(photo.Result, 0, photo.Result.Length))
            {
                var originalSize = new Size(original.Width, original.Height);
                var preferredSize = new Size(requestedWidth, requestedHeight);
                var newSize = GetNewSize(originalSize, preferredSize);
                
                // Resize while maintaining exif orientation data
                var matrix = new Matrix();
                
                // Always set scale, otherwise pre/post-rotate will default to using scale
                matrix.SetScale((float) (newSize.Width / originalSize.Width), (float) (newSize.Height / originalSize.Height));
	            // The photo's rotation in degrees is applied before the scale, and CreateBitmap
	            // with this matrix writes the rotated, scaled pixels.
	            matrix.PreRotate(photo.Rotation);
                
                using (var resizedImage = Bitmap.CreateBitmap(original, 0, 0, original.Width, original.Height, matrix, true))
                {
                    using (var stream = new MemoryStream())
                    {
                        // Clamps quality into 0–100: 150 becomes 100 and −5 becomes 0.
                        quality = Math.Min(100, Math.Max(0, quality));
                        await resizedImage.CompressAsync(Bitmap.CompressFormat.Jpeg, quality, stream);
                        resizedImage.Recycle();

                        // The rotation is now baked into the pixels, and the new PhotoResult is
                        // built from the bytes alone.
                        return new PhotoResult(stream.ToArray());
                    }
                }
            }
        }

        private Size GetNewSize(Size original, Size preferred)
        {
            // A zero in either requested dimension means keep the original size.
            if (preferred.Width == 0 || preferred.Height == 0)
            {
                return original;
            }

            // Images that already fit within the requested box are never enlarged.
            if (original.Width <= preferred.Width && original.Height <= preferred.Height)
            {
                return original;
            }

            // Only the side chosen by orientation is set to the requested value. For 4000×3000
            // with 1000×1000 requested, the landscape branch gives width 1000 and height
            // 3000×1000/4000 = 750.
            return original.Height > original.Width
                ? new Size(original.Width * preferred.Height / original.Height, preferred.Height)
                : new Size(preferred.Width, original.Height * preferred.Width / original.Width);
        }
    }
}
