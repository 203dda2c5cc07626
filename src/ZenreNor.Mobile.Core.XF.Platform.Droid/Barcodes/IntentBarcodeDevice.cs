/*
 * Represents the phone's own scanner, named after the device model, which receives barcodes as
 * broadcast intents. The constructor registers a broadcast receiver filtered by action and
 * category. ScanAsync wires this device and its event into that receiver and re-registers it if
 * Cancel had unregistered it.
 */
using Android.Content;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes.Receivers;
using System;
using System.Threading.Tasks;
using Context = Android.Content.Context;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes
{
    internal class IntentBarcodeDevice : BarcodeDevice
    {
        /// <summary>
        /// Only broadcasts carrying both this category and the action below reach the receiver.
        /// </summary>
        private const string IntentFilterCategory = "zenrenor.barcodes.scan";
        private const string IntentFilterAction = "zenrenor.barcodes.scanning";

        private readonly IntentFilter _intentFilter;
        private readonly BarcodeBroadcastReceiver _barcodeBroadcastReceiver;
        private readonly Context _context;
        private bool _isRegistered;

        public override event EventHandler<BarcodeReadEventArgs>? OnBarcodeScanned;

        public IntentBarcodeDevice(Context context) : base(Android.OS.Build.Model)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));

            _intentFilter = new IntentFilter(IntentFilterAction);
            _intentFilter.AddCategory(IntentFilterCategory);

            _barcodeBroadcastReceiver = new BarcodeBroadcastReceiver();

            RegisterBarcodeReceiver();
        }

        private void RegisterBarcodeReceiver()
        {
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Tiramisu)
            {
                // From Android 13 (Tiramisu) a receiver must declare whether it is exported. It is
                // registered as exported so that broadcasts from other apps are delivered.
                _context.RegisterReceiver(_barcodeBroadcastReceiver, _intentFilter, (ActivityFlags)ReceiverFlags.Exported);
            }
            else
            {
                _context.RegisterReceiver(_barcodeBroadcastReceiver, _intentFilter);
            }
            _isRegistered = true;
        }

        public override void Cancel()
        {
            // The flag prevents a second UnregisterReceiver, which Android rejects for a receiver
            // that is not registered.
            if (!_isRegistered)
            {
                return;
            }

            _context.UnregisterReceiver(_barcodeBroadcastReceiver);
            _isRegistered = false;
        }

        public override Task ScanAsync()
        {
            // Until these two calls run, the receiver ignores incoming broadcasts.
            _barcodeBroadcastReceiver.SetBarcodeDevice(this);
            _barcodeBroadcastReceiver.SetOnBarcodeReceived(OnBarcodeScanned);

            if (!_isRegistered)
            {
                // This re-registers the receiver after a Cancel, so the same device can scan
                // again.
                RegisterBarcodeReceiver();
            }

            return Task.CompletedTask;
        }
    }
}
