using ZenreNor.Mobile.Core.Barcodes.Devices;

namespace ZenreNor.Mobile.Core.Barcodes.Devices
{
    /// <summary>
    /// A barcode device, which is a bluetooth device.
    /// </summary>
    public interface IBluetoothBarcodeDevice : IBarcodeDevice
    {
        /// <summary>
        /// Gets the physical address of the device. Use this in combination with <see cref="ZenreNor.Mobile.Core.Services.Interface.IBluetoothService"/> to connect to that device.
        /// </summary>
        string Address { get; }

        /// <summary>
        /// Gets the bluetooth device type.
        /// </summary>
        BluetoothDeviceType BluetoothDeviceType { get; }

        /// <summary>
        /// Gets the last known battery level percentage, which was returned on connect of the device. Use the service <see cref="Barcodes.Services.IBluetoothDeviceService"/> to get the latest battery level.
        /// </summary>
        string BatteryLevel { get; }
    }
}
