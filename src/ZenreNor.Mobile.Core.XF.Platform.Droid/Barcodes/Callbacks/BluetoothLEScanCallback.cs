/*
 * Collects BLE scan results per device address and, after every update, hands the whole
 * accumulated collection to the supplied action. Scan failures are logged and stop the scan.
 */
using Android.Bluetooth.LE;
using Android.Runtime;
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes.Callbacks
{
    internal class BluetoothLEScanCallback : ScanCallback
    {
        private readonly BluetoothLeScanner? _bluetoothLeScanner;
        private readonly Action<ICollection<ScanResult>> _addDeviceAction;
        /// <summary>
        /// Entries are unique by address, compared case-insensitively. The collection persists
        /// across scans for the life of this callback.
        /// </summary>
        private readonly ICollection<ScanResult> _deviceCollection = new List<ScanResult>();

        public BluetoothLEScanCallback(BluetoothLeScanner? bluetoothLeScanner, Action<ICollection<ScanResult>> addDeviceAction)
        {
            _bluetoothLeScanner = bluetoothLeScanner;
            _addDeviceAction = addDeviceAction;
        }

        public override void OnBatchScanResults(IList<ScanResult>? results)
        {
            base.OnBatchScanResults(results);

            foreach (ScanResult scanResult in results)
            {
                // In batches, a known address keeps its first result and is not replaced. Unnamed
                // devices are not filtered out here, unlike in OnScanResult.
                if (!_deviceCollection.Any(scanCollectionResult => scanCollectionResult.Device.Address.Equals(scanResult.Device.Address, System.StringComparison.OrdinalIgnoreCase)))
                {
                    _deviceCollection.Add(scanResult);
                }
            }

            _addDeviceAction(_deviceCollection);
        }

        public override void OnScanFailed([GeneratedEnum] ScanFailure errorCode)
        {
            base.OnScanFailed(errorCode);

            ServiceLocator.Default.GetService<ILogService>()
                .LogWarning("Error Scanning: " + Enum.GetName(typeof(ScanFailure), errorCode));
            // After a failure the scan is stopped on this callback, if a scanner was supplied.
            _bluetoothLeScanner?.StopScan(this);
        }

        public override void OnScanResult([GeneratedEnum] ScanCallbackType callbackType, ScanResult result)
        {
            base.OnScanResult(callbackType, result);

            // Devices without a usable name are dropped from single results before they touch the
            // collection.
            if (string.IsNullOrWhiteSpace(result.Device.Name))
            {
                return;
            }

            ScanResult? existingScanResult = _deviceCollection.FirstOrDefault(scanResult => scanResult.Device.Address.Equals(result.Device.Address, StringComparison.OrdinalIgnoreCase));
            if (existingScanResult == null)
            {
                _deviceCollection.Add(result);
            }
            else
            {
                // Removing and then adding keeps only the newest result for the address and moves
                // it to the end.
                _deviceCollection.Remove(existingScanResult);
                _deviceCollection.Add(result);
            }

            _addDeviceAction(_deviceCollection);
        }
    }
}
