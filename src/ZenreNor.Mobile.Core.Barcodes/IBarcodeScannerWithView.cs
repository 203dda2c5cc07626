using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Barcodes.Views;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Barcodes
{
    /// <summary>
    /// Interface for the barcode scanner with view implementation.
    /// </summary>
    public interface IBarcodeScannerWithView
    {
        /// <summary>
        /// scan with the view interface
        /// </summary>
        /// <returns>the result</returns>
        Task<ScannedBarcodeResult> ScanWithViewAsync();

        /// <summary>
        /// scan with the view interface
        /// </summary>
        /// <param name="pageTitle">the page title</param>
        /// <returns>the result</returns>
        Task<ScannedBarcodeResult> ScanWithViewAsync(string pageTitle);

        /// <summary>
        /// scan with the view interface
        /// </summary>
        /// <param name="pageTitle">the page title</param>
        /// <param name="instructionText">the instruction text</param>
        /// <returns>the result</returns>
        Task<ScannedBarcodeResult> ScanWithViewAsync(string pageTitle, string instructionText);
    }
}
