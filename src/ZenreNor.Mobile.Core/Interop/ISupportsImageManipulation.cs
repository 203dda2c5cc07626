using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Models;
using ZXing;

namespace ZenreNor.Mobile.Core.Interop
{
    /// <summary>
    /// Interface for supporting image manipulation.
    /// </summary>
    internal interface ISupportsImageManipulation
    {
        /// <summary>
        /// Resizes the specified image natively. Native code cannot maintain aspect ratio like the java code does.
        /// </summary>
        /// <param name="originalImage">Original image as byte array without headers.</param>
        /// <param name="requestedWidth">Requested width.</param>
        /// <param name="requestedHeight">Requested height</param>
        Task<byte[]> ResizeImageNativeAsync(byte[] originalImage, double requestedWidth, double requestedHeight);

        /// <summary>
        /// Resizes the specified jpeg image natively.
        /// </summary>
        /// <param name="photo">Photo to resize</param>
        /// <param name="requestedWidth">Requested width.</param>
        /// <param name="requestedHeight">Requested height</param>
        /// <param name="quality">Quality of the resized photo</param>
        Task<PhotoResult> ResizeJpegImageNativeAsync(PhotoResult photo, double requestedWidth, double requestedHeight, int quality = 100);

        /// <summary>
        /// Gets a valid binary bitmap used to read data from an array of bytes.
        /// </summary>
        /// <param name="imageData">Original image as byte array without headers.</param>
        Task<BinaryBitmap> GetBinaryBitmapAsync(byte[] imageData);
    }
}
