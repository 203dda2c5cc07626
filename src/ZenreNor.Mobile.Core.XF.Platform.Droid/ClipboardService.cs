/*
 * Reads plain text from the Android clipboard. While watching is on, each change of the primary
 * clip is announced through the messaging service as a scanned-barcode message.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    internal class ClipboardService : IClipboardService, ISupportClipboardWatching
    {
        private readonly Context _context;
        private readonly ClipboardManager _clipboardManager;
        
        public ClipboardService(Context context)
        {
            _context = context;
            _clipboardManager = (ClipboardManager)_context.GetSystemService(Context.ClipboardService);
        }

        public bool ClipboardHasText
        {
            get
            {                
                if (!_clipboardManager.HasPrimaryClip)
                {
                    return false;
                }

                // Only a clip whose description lists text/plain counts as text.
                if (!_clipboardManager.PrimaryClipDescription.HasMimeType("text/plain"))
                {
                    return false;
                }

                return true;
            }
        }

        public Task<string> GetClipboardTextAsync()
        {
            var clipboardText = string.Empty;
            if (ClipboardHasText)
            {
                // Only the first item is read, and its Text can be null when the item holds
                // something other than text.
                clipboardText = _clipboardManager.PrimaryClip.GetItemAt(0).Text;
            }

            // Callers always get a non-null string, empty when there is no usable text.
            if (string.IsNullOrEmpty(clipboardText))
            {
                return Task.FromResult(string.Empty);
            }

            return Task.FromResult(clipboardText);
        }

        public void UnwatchClipboardForChanges()
        {
            // Each Watch call adds another subscription, so two Watch calls send two messages per
            // change until Unwatch is called twice.
            _clipboardManager.PrimaryClipChanged -= ClipboardManager_PrimaryClipChanged;
        }

        public void WatchClipboardForChanges()
        {
            _clipboardManager.PrimaryClipChanged += ClipboardManager_PrimaryClipChanged;
        }

        private void ClipboardManager_PrimaryClipChanged(object sender, EventArgs e)
        {
            // The message is built from ScannedBarcodeResult(true) alone, and the clip text is not
            // passed, so receivers can read it through GetClipboardTextAsync.
            ServiceLocator.Default.GetService<IMessagingService>().Send(new BluetoothDeviceScannedBarcodeMessage(new ScannedBarcodeResult(true)), this);
        }
    }
}
