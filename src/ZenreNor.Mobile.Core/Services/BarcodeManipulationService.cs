/*
 * Decodes a barcode from raw image bytes. The platform media service converts the bytes into a
 * ZXing BinaryBitmap, and a MultiFormatReader decodes it using the caller's hints.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;
using ZXing;
using ZXing.Common;

namespace ZenreNor.Mobile.Core.Services
{
    internal sealed class BarcodeManipulationService : IBarcodeManipulationService
    {
        private readonly IMediaService _mediaService;

        public BarcodeManipulationService()
        {
            // Resolved once at construction, so IMediaService must be registered before this
            // service is created.
            _mediaService = ServiceLocator.Default.GetService<IMediaService>();
        }

        public async Task<Result> DecodeAsync(byte[] imageData, DecodingOptions decodingOptions = null)
        {
            var reader = GetMultiFormatReader(decodingOptions);
            var binaryBitmap = await GetBinaryBitmapAsync(imageData);

            return reader.decode(binaryBitmap);
        }

        private MultiFormatReader GetMultiFormatReader(DecodingOptions decodingOptions)
        {
            // Null options give null Hints, so the reader decodes without hints.
            return new MultiFormatReader {Hints = decodingOptions?.Hints};
        }

        private async Task<BinaryBitmap> GetBinaryBitmapAsync(byte[] imageData)
        {
            return await _mediaService.GetBinaryBitmapAsync(imageData);
        }
    }
}
