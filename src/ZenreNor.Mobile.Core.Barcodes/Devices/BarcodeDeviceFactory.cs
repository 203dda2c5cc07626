using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Barcodes.Services;

namespace ZenreNor.Mobile.Core.Barcodes.Devices
{
    /// <summary>
    /// Keeps the available barcode devices and the one chosen; the platform factory chooses its own device on the first
    /// <see cref="GetBarcodeDeviceAsync"/>, bluetooth scanners are added with <see cref="ConnectNewBluetoothDevice"/>.
    /// </summary>
    public class BarcodeDeviceFactory : IBarcodeDeviceFactory
    {
        /// <summary>
        /// Gets whether the device was set up by <see cref="GetBarcodeDeviceAsync"/>; from then on the chosen device is returned as it is.
        /// </summary>
        public bool Configured { get; private set; }

        /// <inheritdoc />
        public IBarcodeDevice ChosenBarcodeDevice { get; protected set; }

        /// <inheritdoc />
        public ObservableCollection<IBarcodeDevice> AvailableDevices { get; set; } = new ObservableCollection<IBarcodeDevice>();

        /// <inheritdoc />
        public IBarcodeDevice GetActiveBarcodeDevice()
        {
            return ChosenBarcodeDevice ?? new EmptyBarcodeDevice();
        }

        /// <summary>
        /// Marks the factory configured and makes the chosen device (the <see cref="EmptyBarcodeDevice"/> when there is none)
        /// the active one, adding it to the available devices.
        /// </summary>
        /// <param name="maxMtu">Max Transferable bytes. Rarely used.</param>
        /// <returns>The active barcode device.</returns>
        public virtual Task<IBarcodeDevice> GetBarcodeDeviceAsync(int maxMtu = 150)
        {
            Configured = true;
            ChosenBarcodeDevice = GetActiveBarcodeDevice();

            if (!(ChosenBarcodeDevice is EmptyBarcodeDevice) && !AvailableDevices.Contains(ChosenBarcodeDevice))
            {
                AvailableDevices.Add(ChosenBarcodeDevice);
            }

            return Task.FromResult(ChosenBarcodeDevice);
        }

        /// <inheritdoc />
        public virtual void AddIntentScanner(IBarcodeDevice device)
        {
            if (device != null && AvailableDevices.All(d => d.Name != device.Name))
            {
                AvailableDevices.Add(device);
            }
        }

        /// <summary>
        /// Lets the user choose a bluetooth scanner and adds it to the available devices; the active device stays as it is.
        /// </summary>
        /// <param name="maxMtu">Max Transferable bytes. Rarely used.</param>
        /// <returns>The task.</returns>
        public async Task ConnectNewBluetoothDevice(int maxMtu = 150)
        {
            var device = await ServiceLocator.Default.GetService<IBluetoothDeviceService>().GetBluetoothConnectedDeviceAsync(maxMtu);
            if (device == null || device is EmptyBarcodeDevice)
            {
                return;
            }

            if (!AvailableDevices.OfType<IBluetoothBarcodeDevice>().Any(d => d.Address == device.Address))
            {
                AvailableDevices.Add(device);
            }
        }

        /// <inheritdoc />
        public void SwapActiveDevice(string name)
        {
            ChosenBarcodeDevice = AvailableDevices.FirstOrDefault(d => d.Name == name) ?? ChosenBarcodeDevice;
        }
    }
}
