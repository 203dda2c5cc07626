/*
 * Forwards decoding image bytes into a ZXing BinaryBitmap and resizing plain or JPEG images to the
 * injected ISupportsImageManipulation, adding no logic of its own.
 */
using ZenreNor.Mobile.Core.Interop;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services
{
    internal sealed class MediaService : IMediaService
    {
        private readonly ISupportsImageManipulation _supportsImageManipulation;

        public MediaService(ISupportsImageManipulation supportsImageManipulation)
        {
            // Null is rejected here, so the forwarding methods need no check of their own.
            _supportsImageManipulation = supportsImageManipulation ?? throw new ArgumentNullException(nameof(supportsImageManipulation));
        }

        public Task<ZXing.BinaryBitmap> GetBinaryBitmapAsync(byte[] imageData)
        {
            return _supportsImageManipulation.GetBinaryBitmapAsync(imageData);
        }

        public Task<byte[]> ResizeImageAsync(byte[] originalImage, double requestedWidth, double requestedHeight)
        {
            return _supportsImageManipulation.ResizeImageNativeAsync(originalImage, requestedWidth, requestedHeight);
        }

        /// <summary>
        /// The quality value, 100 unless given, is passed through unchanged.
        /// </summary>
        public Task<PhotoResult> ResizeJpegImageAsync(PhotoResult photo, double requestedWidth, double requestedHeight, int quality = 100)
        {
            return _supportsImageManipulation.ResizeJpegImageNativeAsync(photo, requestedWidth, requestedHeight, quality);
        }
    }
}
