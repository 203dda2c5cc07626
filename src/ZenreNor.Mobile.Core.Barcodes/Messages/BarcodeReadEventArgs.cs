using System;

namespace ZenreNor.Mobile.Core.Barcodes.Messages
{
    /// <summary>
    /// Event data of a barcode device that read barcodes.
    /// </summary>
    public sealed class BarcodeReadEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        /// <param name="scannedBarcodesResult">The result of the read.</param>
        public BarcodeReadEventArgs(ScannedBarcodeResult scannedBarcodesResult)
        {
            ScannedBarcodesResult = scannedBarcodesResult;
        }

        /// <summary>
        /// Gets the result of the read.
        /// </summary>
        public ScannedBarcodeResult ScannedBarcodesResult { get; }
    }
}
