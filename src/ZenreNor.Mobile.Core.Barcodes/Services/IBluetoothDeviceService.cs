using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Barcodes.Messages;

namespace ZenreNor.Mobile.Core.Barcodes.Services
{
    /// <summary>
    /// Service which handles bluetooth devices.
    /// </summary>
    public interface IBluetoothDeviceService
    {
        /// <summary>
        /// Event when a device is added.
        /// </summary>
        event EventHandler<DeviceAddedEventArgs> OnDeviceAdded;

        /// <summary>
        /// Gets the bluetooth device and connects to it.
        /// </summary>
        /// <param name="maxMtu">The max transferrable bytes.</param>
        /// <returns>Task to await.</returns>
        Task<IBluetoothBarcodeDevice> GetBluetoothConnectedDeviceAsync(int maxMtu);

        /// <summary>
        /// Gets all the devices which are connected.
        /// </summary>
        /// <returns>The list of bluetooth devices.</returns>
        Task<IEnumerable<IBluetoothBarcodeDevice>> GetConnectedDevicesAsync();

        /// <summary>
        /// Stop the scan.
        /// </summary>
        void StopScan();
    }
}
