/*
 * Lists Bluetooth barcode scanners on Android. Bonded devices are reported at once through
 * OnDeviceAdded. An LE scan is then started, and the call awaits a task completion source that the
 * scan callback fills. The first scan batch completes the pending call, and later batches are
 * raised as OnDeviceAdded events until a new call replaces the completed source. A missing adapter
 * or LE scanner yields a single EmptyBarcodeDevice instead.
 */
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Android.Content;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Barcodes.Services;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes.Callbacks;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using BluetoothDeviceType = ZenreNor.Mobile.Core.Barcodes.Devices.BluetoothDeviceType;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes
{
    internal class BluetoothDeviceService : BluetoothDeviceServiceBase
    {
        private readonly Context _context;
        private readonly BluetoothManager _bluetoothManager;
        /// <summary>
        /// This completion source is shared between GetConnectedDevicesAsync, which awaits it, and
        /// CreateDevice, which completes it. It is replaced only once it has completed.
        /// </summary>
        private TaskCompletionSource<IEnumerable<IBluetoothBarcodeDevice>> _bluetoothDevicesTaskCompletionSource = new TaskCompletionSource<IEnumerable<IBluetoothBarcodeDevice>>();
        private readonly ObservableCollection<BluetoothBarcodeDeviceDroid> _bluetoothDevices = new ObservableCollection<BluetoothBarcodeDeviceDroid>();
        private readonly BluetoothLEScanCallback? _bluetoothLEScanCallback = null;
        private readonly IPermissionService _permissionService = ServiceLocator.Default.GetService<IPermissionService>();

        public override event EventHandler<DeviceAddedEventArgs> OnDeviceAdded;

        public BluetoothDeviceService(Context context)
        {
            _context = context;

            _bluetoothManager = (BluetoothManager)_context.GetSystemService(Context.BluetoothService);
            // The scanner may be null here when there is no adapter. The callback reports
            // accumulated results to CreateDevice.
            _bluetoothLEScanCallback = new BluetoothLEScanCallback(_bluetoothManager.Adapter?.BluetoothLeScanner, CreateDevice);
        }
        
        public override async Task<IEnumerable<IBluetoothBarcodeDevice>> GetConnectedDevicesAsync()
        {
            BluetoothAdapter? adapter = _bluetoothManager.Adapter;
            if (adapter == null)
            {
                // A list holding one EmptyBarcodeDevice signals that there is no adapter, rather
                // than returning an empty list.
                return new List<IBluetoothBarcodeDevice>()
                {
                    new EmptyBarcodeDevice()
                };
            }

            _bluetoothDevices.Clear();

            ICollection<BluetoothDevice>? bondedDevices = adapter.BondedDevices;
            if (bondedDevices != null)
            {
                // Select is lazy, so these device objects are built whenever an event handler
                // enumerates the list. A null name becomes an empty string.
                IEnumerable<BluetoothBarcodeDeviceDroid> bondedDevicesList = bondedDevices.Select(device => new BluetoothBarcodeDeviceDroid(_context,
                                                                                                                                              device,
                                                                                                                                              device.Name ?? string.Empty,
                                                                                                                                              device.Address,
                                                                                                                                              ConvertDeviceType(device.Type),
                                                                                                                                              MaxMtu));

                // Bonded devices are announced before scanning, so subscribers see them even if no
                // LE result ever arrives.
                OnDeviceAdded?.Invoke(this,
                                      new DeviceAddedEventArgs(bondedDevicesList));
            }

            BluetoothLeScanner? bleScanner = adapter.BluetoothLeScanner;
            if (bleScanner == null)
            {
                return new List<IBluetoothBarcodeDevice>()
                {
                    new EmptyBarcodeDevice()
                };
            }

            // For example, the first call completes its source on the first scan batch. A second
            // call then finds it completed and creates a fresh source, so it waits for new results
            // instead of returning the old list.
            if (_bluetoothDevicesTaskCompletionSource.Task.IsCompleted)
            {
                _bluetoothDevicesTaskCompletionSource = new TaskCompletionSource<IEnumerable<IBluetoothBarcodeDevice>>();
            }

            bleScanner.StartScan(_bluetoothLEScanCallback);

            // This waits with no timeout until CreateDevice delivers a scan batch.
            return await _bluetoothDevicesTaskCompletionSource.Task;
        }

        /// <summary>
        /// Converts the callback's accumulated scan results into devices, naming each one from its
        /// scan record.
        /// </summary>
        private void CreateDevice(ICollection<ScanResult> scanResults)
        {
            List<IBluetoothBarcodeDevice> bleDevices = new List<IBluetoothBarcodeDevice>();

            for (int i = 0; i < scanResults.Count; i++)
            {
                ScanResult? scanResult = scanResults.ElementAt(i);
                string deviceName = scanResult.ScanRecord.DeviceName;

                BluetoothDevice bluetoothDevice = scanResult.Device;
                BluetoothBarcodeDeviceDroid bleDevice = new BluetoothBarcodeDeviceDroid(_context,
                                                                                        bluetoothDevice,
                                                                                        deviceName,
                                                                                        bluetoothDevice.Address,
                                                                                        ConvertDeviceType(bluetoothDevice.Type),
                                                                                        MaxMtu);
                bleDevices.Add(bleDevice);
            }

            // Once the pending call has been answered, later batches become events rather than
            // results.
            if (_bluetoothDevicesTaskCompletionSource.Task.IsCompleted)
            {
                OnDeviceAdded?.Invoke(this,
                    new DeviceAddedEventArgs(bleDevices));
            }
            else
            {
                // TrySetResult does not throw if the source was completed in the meantime.
                _bluetoothDevicesTaskCompletionSource.TrySetResult(bleDevices);
            }
        }

        private BluetoothDeviceType ConvertDeviceType(Android.Bluetooth.BluetoothDeviceType droidDeviceType)
        {
            switch (droidDeviceType)
            {
                case Android.Bluetooth.BluetoothDeviceType.Classic:
                    return BluetoothDeviceType.Classic;
                case Android.Bluetooth.BluetoothDeviceType.Le:
                    return BluetoothDeviceType.LowEnergy;
                case Android.Bluetooth.BluetoothDeviceType.Dual:
                    return BluetoothDeviceType.Dual;
            }

            // Any Android type not listed, such as an unknown type, maps to None.
            return BluetoothDeviceType.None;
        }

        /// <summary>
        /// Stops both classic discovery and the LE scan. Each step is skipped when the adapter or
        /// scanner is null.
        /// </summary>
        public override void StopScan()
        {
            BluetoothAdapter? bluetoothAdapter = _bluetoothManager.Adapter;
            bluetoothAdapter?.CancelDiscovery();
            bluetoothAdapter?.BluetoothLeScanner?
                .StopScan(_bluetoothLEScanCallback);
        }

        public override async Task<bool> IsBluetoothSupportedAndEnabledAsync()
        {
            // A null adapter or a disabled one returns false before any permission request is
            // made.
            if (_bluetoothManager.Adapter is not { IsEnabled: true })
            {
                return false;
            }

            // The result is true only when Location permission is Granted. Any other outcome gives
            // false.
            Permission permission = await _permissionService.DeterminePermissionAsync(PermissionGroup.Location, PermissionNecessity.Required);
            return permission == Permission.Granted;
        }
    }
}
