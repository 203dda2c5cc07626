using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Barcodes.Services;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Barcodes.ViewModels
{
    /// <summary>
    /// Lists the bluetooth barcode devices found while scanning; choosing one closes the view with that device as result.
    /// </summary>
    internal sealed class BluetoothScanListViewModel : ViewModel
    {
        private readonly IBluetoothDeviceService _bluetoothDeviceService = ServiceLocator.Default.GetService<IBluetoothDeviceService>();

        /// <summary>
        /// Creates the view model.
        /// </summary>
        public BluetoothScanListViewModel()
        {
            SelectDeviceCommand = new Command(async device =>
            {
                SelectedDevice = device as IBluetoothBarcodeDevice;
                await CommitAndCloseAsync();
            });
        }

        /// <summary>
        /// Gets the devices found.
        /// </summary>
        public ObservableCollection<IBluetoothBarcodeDevice> Devices { get; } = new ObservableCollection<IBluetoothBarcodeDevice>();

        /// <summary>
        /// Gets the chosen device.
        /// </summary>
        public IBluetoothBarcodeDevice SelectedDevice { get; private set; }

        /// <summary>
        /// Gets the command choosing the device given as parameter.
        /// </summary>
        public Command SelectDeviceCommand { get; }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            _bluetoothDeviceService.OnDeviceAdded += OnDeviceAdded;
            AddDevices(await _bluetoothDeviceService.GetConnectedDevicesAsync());
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult() => SelectedDevice;

        /// <inheritdoc />
        protected override void Dispose()
        {
            _bluetoothDeviceService.OnDeviceAdded -= OnDeviceAdded;
            _bluetoothDeviceService.StopScan();
            base.Dispose();
        }

        private void OnDeviceAdded(object sender, DeviceAddedEventArgs e)
        {
            ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() => AddDevices(e.Devices));
        }

        /// <summary>
        /// Adds the devices not listed yet; the empty device stands for "no bluetooth" and is left out.
        /// </summary>
        private void AddDevices(IEnumerable<IBluetoothBarcodeDevice> devices)
        {
            foreach (var device in devices.Where(d => !(d is EmptyBarcodeDevice)))
            {
                if (!Devices.Any(d => d.Address == device.Address))
                {
                    Devices.Add(device);
                }
            }
        }
    }
}
