using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Barcodes.Devices
{
    /// <summary>
    /// Factory which sets up new barcode devices, and resolves the active barcode device.
    /// </summary>
    public interface IBarcodeDeviceFactory
    {
        /// <summary>
        /// Gets the active barcode device, which was chosen by the consumer.
        /// </summary>
        IBarcodeDevice ChosenBarcodeDevice { get; }

        /// <summary>
        /// Gets all available barcode devices, which can also be used to swap to another device at realtime from an USER perspective.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<IBarcodeDevice> AvailableDevices { get; set; }

        /// <summary>
        /// Gets the active barcode device. This does not work async, it will simply return the default barcode device if no barcode devices are found, which is the EmptyBarcodeDevice.
        /// </summary>
        /// <returns>The active barcode device. "EmptyBarcode" when no other device is active.</returns>
        IBarcodeDevice GetActiveBarcodeDevice();

        /// <summary>
        /// Gets the active barcode device, this method also attaches several events, like connecting to the Bluetooth generic attribute, and listening to several services.
        /// </summary>
        /// <param name="maxMtu">Max Transferable bytes. Rarely used.</param>
        /// <returns>The connected barcodedevice. Normally a BT.</returns>
        Task<IBarcodeDevice> GetBarcodeDeviceAsync(int maxMtu = 150);

        /// <summary>
        /// Adds a non bluetooth <see cref="IntentScannerDevice"/> device. This should be added on app startup.
        /// </summary>
        /// <param name="device">The <see cref="IBarcodeDevice"/> to add to the available devices.</param>
        void AddIntentScanner(IBarcodeDevice device);

        /// <summary>
        /// Connects a new bluetooth device.
        /// </summary>
        /// <param name="maxMtu">Max Transferable bytes. Rarely used.</param>
        /// <returns>Task. Indicates if the connection was successfully made.</returns>
        Task ConnectNewBluetoothDevice(int maxMtu = 150);

        /// <summary>
        /// Swaps the active device to the device which has the same name.
        /// </summary>
        /// <param name="name">The name of the device to make active.</param>
        void SwapActiveDevice(string name);
    }
}
