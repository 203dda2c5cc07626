using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZXing;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    /// <summary>
    /// ViewModel to allow barcode scanning through a device camera
    /// </summary>
    public class IntentBarcodeScannerViewModel : ViewModel
    {
        /// <summary>
        /// This view model adds nothing to the base; it only supplies a type for an intent-based
        /// scanner page to bind to.
        /// </summary>
        public IntentBarcodeScannerViewModel()
        {
           
        }
    }
}
