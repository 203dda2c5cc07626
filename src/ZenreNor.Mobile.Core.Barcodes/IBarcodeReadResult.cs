using ZenreNor.Mobile.Core.Barcodes.Messages;
using System;

namespace ZenreNor.Mobile.Core.Barcodes
{
    /// <summary>
    /// Interface which enables us to implement the OnSomething and return the ReaderResulpt so that the whole command chain can be fluently chained.
    /// </summary>
    public interface IBarcodeReadResult
    {
        /// <summary>
        /// This method attaches an event handler to the barcode device. Remember that when you attach an event to the barcode device it could be that there are more barcode devices than bluetooth ones.
        /// The onReadResultHandler does return the ScannedBarcodeResult.
        /// </summary>
        /// <param name="readResultHandler">The read result handler.</param>
        /// <returns>
        ///  This method returns the IBarcodeReaderExecutor, enables other methods to be chained. 
        /// </returns>
        IBarcodeReaderExecutor OnReadResult(EventHandler<BarcodeReadEventArgs> readResultHandler);
    }
}
