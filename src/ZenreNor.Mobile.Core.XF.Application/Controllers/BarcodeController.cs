using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Core.XF.Application.Controllers
{
    /// <summary>
    /// The controller for all barcode scanner actions.
    /// </summary>
    [DisableConfig]
    internal sealed class BarcodeController : ActionController
    {
        /// <summary>
        /// Gets <see cref="ScannedBarcodeResult"/> by scanning a barcode.
        /// </summary>        
        /// <param name="pageTitle">The page title.</param>
        /// <param name="instructionText">The text for instructing the user what to scan.</param>
        /// <returns>The task of <see cref="ScannedBarcodeResult"/> which in this case is the user cancellation or the scanned barcode text.</returns>
        public async Task<ActionResult<ScannedBarcodeResult>> GetBarcodeScanResult(string pageTitle, string instructionText)
        {
            // A new scanner with its own view is made for each call, so scans do not share state.
            IBarcodeScannerWithView scanner = new BarcodeScannerWithView();
            var result = await scanner.ScanWithViewAsync(pageTitle, instructionText);

            // A cancelled scan also comes back as a normal result, not as an error.
            return new ActionResult<ScannedBarcodeResult>(result);
        }
    }
}
