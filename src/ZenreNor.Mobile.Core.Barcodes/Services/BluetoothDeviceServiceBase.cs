using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Barcodes.Messages;

namespace ZenreNor.Mobile.Core.Barcodes.Services
{
    /// <summary>
    /// Base of the platform bluetooth device services: the platform finds the devices, this base lets the user choose one
    /// from the bluetooth devices view and connects to it.
    /// </summary>
    public abstract class BluetoothDeviceServiceBase : IBluetoothDeviceService
    {
        /// <inheritdoc />
        public abstract event EventHandler<DeviceAddedEventArgs> OnDeviceAdded;

        /// <summary>
        /// Gets the maximum number of bytes the devices found may transfer at once; set by <see cref="GetBluetoothConnectedDeviceAsync"/>.
        /// </summary>
        protected int MaxMtu { get; private set; } = 150;

        /// <summary>
        /// Lets the user choose a device from the bluetooth devices view and connects to it.
        /// </summary>
        /// <param name="maxMtu">The max transferrable bytes.</param>
        /// <returns>The chosen device; the <see cref="EmptyBarcodeDevice"/> when bluetooth can't be used or no device was chosen.</returns>
        public async Task<IBluetoothBarcodeDevice> GetBluetoothConnectedDeviceAsync(int maxMtu)
        {
            MaxMtu = maxMtu;

            if (!await IsBluetoothSupportedAndEnabledAsync())
            {
                return new EmptyBarcodeDevice();
            }

            var device = await ActionLink.ExecuteAsync<IBluetoothBarcodeDevice>("BluetoothDevices/ShowBluetoothDevicesView");
            if (device == null || device is EmptyBarcodeDevice)
            {
                return new EmptyBarcodeDevice();
            }

            if (device is IScanWithBarcodeDevice scanDevice)
            {
                await scanDevice.ScanAsync();
            }

            return device;
        }

        /// <inheritdoc />
        public abstract Task<IEnumerable<IBluetoothBarcodeDevice>> GetConnectedDevicesAsync();

        /// <inheritdoc />
        public abstract void StopScan();

        /// <summary>
        /// Gets whether the device supports bluetooth, has it switched on and may use it.
        /// </summary>
        /// <returns>True when bluetooth can be used.</returns>
        public abstract Task<bool> IsBluetoothSupportedAndEnabledAsync();
    }
}
