using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Core.Barcodes
{
    /// <summary>
    /// The outcome of a scan: whether it succeeded and the barcodes it read.
    /// </summary>
    public sealed class ScannedBarcodeResult : IBarcodeResult<IEnumerable<ScannedBarcode>>
    {
        /// <summary>
        /// Creates a result without barcodes.
        /// </summary>
        /// <param name="isSucceeded">Whether the scan succeeded.</param>
        public ScannedBarcodeResult(bool isSucceeded)
            : this(isSucceeded, Enumerable.Empty<ScannedBarcode>())
        {
        }

        /// <summary>
        /// Creates a result holding one barcode.
        /// </summary>
        /// <param name="isSucceeded">Whether the scan succeeded.</param>
        /// <param name="barcode">The barcode read.</param>
        public ScannedBarcodeResult(bool isSucceeded, ScannedBarcode barcode)
            : this(isSucceeded, new[] { barcode })
        {
        }

        /// <summary>
        /// Creates a result holding the barcodes read.
        /// </summary>
        /// <param name="isSucceeded">Whether the scan succeeded.</param>
        /// <param name="barcodes">The barcodes read.</param>
        public ScannedBarcodeResult(bool isSucceeded, IEnumerable<ScannedBarcode> barcodes)
        {
            IsSucceeded = isSucceeded;
            ResultList = barcodes;
        }

        /// <inheritdoc />
        public bool IsSucceeded { get; }

        /// <inheritdoc />
        public IEnumerable<ScannedBarcode> ResultList { get; }

        /// <summary>
        /// Gets the first barcode read, or null when none was read.
        /// </summary>
        public ScannedBarcode Result => ResultList?.FirstOrDefault();
    }
}
