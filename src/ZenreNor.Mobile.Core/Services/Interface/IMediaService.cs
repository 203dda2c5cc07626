using System.Threading.Tasks;
using ZXing;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Both resize methods keep the aspect ratio, so the result need not match both the requested
    /// width and the requested height exactly. ResizeJpegImageAsync uses quality 100 unless told
    /// otherwise. GetBinaryBitmapAsync prepares raw image bytes as a ZXing BinaryBitmap for barcode
    /// decoding.
    /// </summary>
    public interface IMediaService
    {
        /// <summary>
        /// Resizes the image with aspect ratio retained.
        /// </summary>
        /// <param name="originalImage">The original image in byte arrary to be resized.</param>
        /// <param name="requestedWidth">Requested width of the resized image.</param>
        /// <param name="requestedHeight">Requested height of the resized image.</param>
        /// <returns>Byte array of the resized image.</returns>
        Task<byte[]> ResizeImageAsync(byte[] originalImage, double requestedWidth, double requestedHeight);

        /// <summary>
        /// Resizes the image with aspect ratio retained, using the native platform services only for bitmap processing.
        /// </summary>
        /// <param name="photo">The PhotoResult to be resized.</param>
        /// <param name="requestedWidth">Requested width of the resized image.</param>
        /// <param name="requestedHeight">Requested height of the resized image.</param>
        /// <param name="quality">The desired compression quality of the photo.</param>
        /// <returns>The resized image.</returns>
        Task<Models.PhotoResult> ResizeJpegImageAsync(Models.PhotoResult photo, double requestedWidth, double requestedHeight, int quality = 100);

        /// <summary>
        /// Converts the image to a BinaryBitmap.
        /// </summary>
        /// <param name="imageData">Image data in the form of a byte array.</param>
        /// <returns>BinyBitmap of the inputted image data.</returns>
        Task<BinaryBitmap> GetBinaryBitmapAsync(byte[] imageData);
    }
}
