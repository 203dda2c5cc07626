using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Barcodes.Messages;

namespace ZenreNor.Mobile.Core.Barcodes.Devices
{
    /// <summary>
    /// Interface which determines the behavior of a scanner.
    /// </summary>
    public interface IScanWithBarcodeDevice
    {
        /// <summary>
        /// Event which is called when a barcode is scanned.
        /// </summary>
        event EventHandler<BarcodeReadEventArgs> OnBarcodeScanned;

        /// <summary>
        /// Activate the scan device.
        /// </summary>
        void ActivateScanDevice();

        /// <summary>
        /// Deactivate the scan device.
        /// </summary>
        void DeactivateScanDevice();

        /// <summary>
        /// Method that attaches the barcode to the Scan Result when its ready.
        /// </summary>
        /// <param name="barcodeScannedHandler">OnBarcodeScannedEventHandler.</param>
        void AttachOnBarcodeScanned(EventHandler<BarcodeReadEventArgs> barcodeScannedHandler);

        /// <summary>
        /// Method that detaches the scanned barcode from the Scan Result when its ready.
        /// </summary>
        /// <param name="barcodeScannedHandler">OnBarcodeScannedEventHandler.</param>
        void DetachOnBarcodeScanned(EventHandler<BarcodeReadEventArgs> barcodeScannedHandler);

        /// <summary>
        /// Start scanning method.
        /// </summary>
        /// <returns>Task.</returns>
        Task ScanAsync();

        /// <summary>
        /// Cancels the scanning method.
        /// </summary>
        void Cancel();
    }
}
