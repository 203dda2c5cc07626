namespace ZenreNor.Mobile.Core.Barcodes
{
    /// <summary>
    /// Result object for a barcode.
    /// </summary>
    public interface IBarcodeResult<TResult>
    {
        /// <summary>
        /// If the barcode result succeeded or failed. It is false on a failed messages.
        /// </summary>
        bool IsSucceeded { get; }

        /// <summary>
        /// The list of result in a <typeparamref name="TResult"/>.
        /// </summary>
        TResult ResultList { get; }
    }
}
