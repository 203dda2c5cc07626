using ZXing.Net.Mobile.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// <see cref="ZXingScannerView"/> extension for additional formatting etc.
    /// </summary>
    public class BarcodeScanner : ZXingScannerView
    {
        /// <summary>
        /// Empty constructor; all scanner behaviour comes from ZXingScannerView.
        /// </summary>
        public BarcodeScanner()
        {
        }
    }
}
