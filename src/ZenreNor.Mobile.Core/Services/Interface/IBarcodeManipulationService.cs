using System.Threading.Tasks;
using ZXing;
using ZXing.Common;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// A null result means no barcode was found or it could not be extracted, so callers must
    /// handle null. Decoding options default to null.
    /// </summary>
    internal interface IBarcodeManipulationService
    {
        /// <summary>
        /// Extracts the barcode (if available) from the given image data
        /// </summary>
        /// <param name="imageData">Image data in the form of a byte array.</param>
        /// <param name="decodingOptions">The decoding options that need to be used when scanning the image for barcodes.</param>
        /// <returns>The extracted barcode or null if there is no barcode or the barcode could not be extracted.</returns>
        Task<Result> DecodeAsync(byte[] imageData, DecodingOptions decodingOptions = null);
    }
}
