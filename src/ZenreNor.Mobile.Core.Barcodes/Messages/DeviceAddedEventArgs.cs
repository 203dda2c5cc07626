using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Barcodes.Devices;

namespace ZenreNor.Mobile.Core.Barcodes.Messages
{
    /// <summary>
    /// Event data of bluetooth barcode devices that were found.
    /// </summary>
    public sealed class DeviceAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        /// <param name="devices">The devices found.</param>
        public DeviceAddedEventArgs(IEnumerable<IBluetoothBarcodeDevice> devices)
        {
            Devices = devices;
        }

        /// <summary>
        /// Gets the devices found.
        /// </summary>
        public IEnumerable<IBluetoothBarcodeDevice> Devices { get; }
    }
}
