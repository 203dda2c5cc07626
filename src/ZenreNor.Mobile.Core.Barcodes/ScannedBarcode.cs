using System;
using ZenreNor.Mobile.Core.Barcodes.Devices;

namespace ZenreNor.Mobile.Core.Barcodes
{
    /// <summary>
    /// One barcode read by a barcode device.
    /// </summary>
    public sealed class ScannedBarcode
    {
        /// <summary>
        /// Creates a scanned barcode.
        /// </summary>
        /// <param name="scannedAt">The moment the barcode was read.</param>
        /// <param name="device">The device that read the barcode.</param>
        /// <param name="data">The text of the barcode.</param>
        public ScannedBarcode(DateTime scannedAt, IBarcodeDevice device, string data)
        {
            ScannedAt = scannedAt;
            Device = device;
            Data = data;
        }

        /// <summary>
        /// Gets the moment the barcode was read.
        /// </summary>
        public DateTime ScannedAt { get; }

        /// <summary>
        /// Gets the device that read the barcode.
        /// </summary>
        public IBarcodeDevice Device { get; }

        /// <summary>
        /// Gets the text of the barcode.
        /// </summary>
        public string Data { get; }
    }
}
