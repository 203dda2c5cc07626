/*
 * Turns clipboard contents into barcode scans. ScanAsync starts watching the clipboard and Cancel
 * stops it, but only when the clipboard service supports watching. When a received-barcode
 * callback fires, the current clipboard text is read and raised on the UI thread as one succeeded
 * scan result.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Barcodes.Devices
{
    /// <summary>
    /// This class is used to detect clipboard changes and throw a barcode read event if a barcode is received on the clipboard
    /// </summary>
    internal class ClipboardBarcodeDevice : BarcodeDevice
    {
        public ClipboardBarcodeDevice(string name) : base(name) { }

        public override event EventHandler<BarcodeReadEventArgs> OnBarcodeScanned;

        public override void Cancel()
        {
            var clipboardService = ServiceLocator.Default.GetService<IClipboardService>() as ISupportClipboardWatching;
            clipboardService?.UnwatchClipboardForChanges();
        }

        public override Task ScanAsync()
        {
            // The as cast gives null when the registered clipboard service cannot watch, so
            // scanning then silently does nothing.
            var clipboardService = ServiceLocator.Default.GetService<IClipboardService>() as ISupportClipboardWatching;
            clipboardService?.WatchClipboardForChanges();

            return Task.CompletedTask;
        }

        protected override async void OnBarcodeReceivedFromDevice(BluetoothDeviceScannedBarcodeMessage bluetootDeviceScannedBarcodeMessage)
        {
            // The barcode text comes from the clipboard, not from the incoming message.
            var clipboardText = await ServiceLocator.Default.GetService<IClipboardService>().GetClipboardTextAsync();
            ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() =>
            {
                this.OnBarcodeScanned?.Invoke(this, new BarcodeReadEventArgs(new ScannedBarcodeResult(true, new[] { new ScannedBarcode(DateTime.UtcNow, this, clipboardText) })));
            });
        }
    }
}
