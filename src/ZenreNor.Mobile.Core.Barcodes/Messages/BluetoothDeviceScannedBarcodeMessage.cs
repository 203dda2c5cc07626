namespace ZenreNor.Mobile.Core.Barcodes.Messages
{
    /// <summary>
    /// Sent when a device outside the app (a bluetooth scanner, the clipboard) delivered a barcode; the active barcode device handles it.
    /// </summary>
    public sealed class BluetoothDeviceScannedBarcodeMessage : IMessage
    {
        /// <summary>
        /// Creates the message.
        /// </summary>
        /// <param name="scannedBarcodesResult">The result of the scan.</param>
        public BluetoothDeviceScannedBarcodeMessage(ScannedBarcodeResult scannedBarcodesResult)
        {
            ScannedBarcodesResult = scannedBarcodesResult;
        }

        /// <summary>
        /// Gets the result of the scan.
        /// </summary>
        public ScannedBarcodeResult ScannedBarcodesResult { get; }
    }
}
