/*
 * Turns scan broadcasts into barcode-read events. An intent device must first attach itself and
 * its handler. On each broadcast, the receiver ensures that device is registered with the barcode
 * reader service, reads the barcode from the first recognised extra, and raises the handler with a
 * single successful scan. The data is an empty string when no key matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes.Receivers
{
    [BroadcastReceiver]
    public class BarcodeBroadcastReceiver : BroadcastReceiver
    {
        private const string ZebraBarcodeDataExtra = "com.symbol.datawedge.data_string";
        private const string ZenrenorBarcodeScanningExtra = "com.zenrenor.barcode";
        private const string SpectralinkBarcodeDataExtra = "com.spectralink.Scanflex.data_string";

        private readonly IPersistencyService _persistencyService = ServiceLocator.Default.GetService<IPersistencyService>();
        private readonly ILogService _logService = ServiceLocator.Default.GetService<ILogService>();
        private IBarcodeReaderService _service = ServiceLocator.Default.GetService<IBarcodeReaderService>();

        private IBarcodeDevice _barcodeDevice;
        private EventHandler<BarcodeReadEventArgs> _onBarcodeScanned;
        /// <summary>
        /// The order of this list sets precedence when an intent carries more than one recognised
        /// extra.
        /// </summary>
        private List<string> _barcodeKeys;

        public void SetBarcodeDevice(IBarcodeDevice barcodeDevice)
        {
            _barcodeDevice = barcodeDevice ?? throw new System.ArgumentNullException(nameof(barcodeDevice));

            // The keys are created only here, so broadcasts received before SetBarcodeDevice are
            // ignored.
            _barcodeKeys = new List<string>()
            {
                ZebraBarcodeDataExtra,
                SpectralinkBarcodeDataExtra,
                ZenrenorBarcodeScanningExtra
            };
        }

        public void SetOnBarcodeReceived(EventHandler<BarcodeReadEventArgs> onBarcodeScanned)
        {
            _onBarcodeScanned = onBarcodeScanned;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // This returns before anything else until an intent device has been attached.
            if (_barcodeDevice == null || _barcodeKeys == null)
            {
                return;
            }

            // Registers the attached device with the reader service on the first broadcast, and
            // again whenever no device with its name is present.
            AddIntentDevice();

            string? barcodeData = RetrieveBarcodeDataKey(intent);

            // The result is always marked successful, even when the barcode data is empty.
            _onBarcodeScanned?.Invoke(_barcodeDevice, 
                                     new BarcodeReadEventArgs(new ScannedBarcodeResult(true, new List<ScannedBarcode>
                                     {
                                         new ScannedBarcode(System.DateTime.UtcNow, _barcodeDevice, barcodeData ?? string.Empty)
                                     })));
        }

        private string? RetrieveBarcodeDataKey(Intent intent)
        {
            Android.OS.Bundle extras = intent.Extras;
            if (extras == null)
            {
                _logService.LogNotice("Failed to find key in Intent.");
                // Missing extras are logged and treated the same as finding no key.
                return string.Empty;
            }
            System.Collections.Generic.ICollection<string> keySet = extras.KeySet();

            // For example, an intent carrying both the Zebra extra and the app's own extra yields
            // the Zebra value, because that key comes first.
            foreach (string key in _barcodeKeys)
            {
                if (keySet.Contains(key))
                {
                    string? scannedResult = intent.GetStringExtra(key);
                    // A recognised key whose string value is null is skipped, and the next key is
                    // tried.
                    if (scannedResult != null)
                    {
                        return scannedResult;
                    }
                }
            }

            _logService.LogNotice("Failed to find key in Intent.");
            return string.Empty;
        }

        private void AddIntentDevice()
        {
            IBarcodeReaderExecutor? barcodeReaderExecutor = _service as IBarcodeReaderExecutor;

            System.Collections.ObjectModel.ObservableCollection<IBarcodeDevice> devices = barcodeReaderExecutor.GetAllDevices();

            // Devices are matched by Name, which for intent devices is the device model.
            var existingIntentDevices = devices.Where(p => p.Name == _barcodeDevice.Name);

            if (existingIntentDevices.ToList().Count == 0)
            {
                barcodeReaderExecutor.AddIntentDevice(_barcodeDevice);
            }
        }
    }
}
