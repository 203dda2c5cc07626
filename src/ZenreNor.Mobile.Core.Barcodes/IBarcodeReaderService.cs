namespace ZenreNor.Mobile.Core.Barcodes
{
    using System;
    using System.Collections.Generic;

    using ZenreNor.Mobile.Core.Barcodes.Messages;
    using ZenreNor.Mobile.Core.Data;

    /// <summary>
    /// A fluent interface which enables us to chain the commands how we want them.
    /// </summary>
    public interface IBarcodeReaderService
    {
        /// <summary>
        /// Attaches a delay before the service call is made. This can be useful if you are using a "heavy" Validation or a scanner which usually sends the content in split packets.
        /// </summary>
        /// <param name="delayInMs">10 seconds</param>
        /// <returns>The Reading Service to chain more commands.</returns>
        IBarcodeReaderService WithDelayBeforeServiceCall(uint delayInMs = 10000);

        /// <summary>
        /// Defines what happens when exception occur when using the reader.
        /// </summary>
        /// <param name="exceptionHandler">An async exceptionhandler.</param>
        /// <returns> The Reading Service to chain more commands.</returns>
        IBarcodeReaderService WithExceptionHandler(EventHandler<BarcodeReaderExceptionEventArgs> exceptionHandler);

        /// <summary>
        /// Defines what happens with the scanned input. The serviceCaller is optional. If there is no serviceCall needed you can call the 'WithNoServiceCall()', which is a bit more self documenting for the people who read the code.
        /// </summary>
        /// <param name="serviceCallerFunc">Allows a serviceCaller to be run based on the scanned results.</param>
        /// <returns>A fluent interface which enables us to attach IBarCodeScanEventses to the OnSomething events.</returns>
        IBarcodeReadResult WithServiceCall(Func<IEnumerable<ScannedBarcode>, IServiceCaller> serviceCallerFunc);

        /// <summary>
        /// Defines what happens with the scanned input.
        /// </summary>
        /// <returns>A fluent interface which enables us to attach IBarCodeScanEventses to the OnSomething events.</returns>
        IBarcodeReadResult WithNoServiceCall();

        /// <summary>
        /// Stops listening to the scan event. This means the reader will no longer wait for barcode input.
        /// </summary>
        /// <returns>The Reading Service to chain more commands.</returns>
        IBarcodeReaderService StopListeningToScan();

        /// <summary>
        /// Sets the maximum size that the barcode device can
        /// transfer without splitting up the data. 150 is the default, but iOS changes this automatically if more bytes are supported.
        /// </summary>
        /// <param name="maxMtu">The <see cref="int"/> indicating the maximum allowed bytes in transportation.</param>
        /// <returns>The Reading Service to chain more commands.</returns>
        IBarcodeReaderService SetMaxTransferableBytes(int maxMtu = 150);
    }
}
