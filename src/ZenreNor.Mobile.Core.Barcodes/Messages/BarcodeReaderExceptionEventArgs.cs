using System;

namespace ZenreNor.Mobile.Core.Barcodes.Messages
{
    /// <summary>
    /// Event data of an exception raised while reading barcodes.
    /// </summary>
    public sealed class BarcodeReaderExceptionEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        /// <param name="exception">The exception raised.</param>
        public BarcodeReaderExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        /// <summary>
        /// Gets the exception raised.
        /// </summary>
        public Exception Exception { get; }
    }
}
