using ZenreNor.Mobile.Core.Barcodes.Devices;

namespace ZenreNor.Mobile.Core.Barcodes
{
    /// <summary>
    /// The scan viewmodel interface implementation.
    /// </summary>
    public interface IScanViewModel
    {
        /// <summary>
        /// the barcode device handler
        /// </summary>
        BarcodeDeviceHandler DeviceHandler { get; }

        /// <summary>
        /// set read result for the barcode device
        /// </summary>
        void SetReadResultForBarcodeDevice();
    }
}
