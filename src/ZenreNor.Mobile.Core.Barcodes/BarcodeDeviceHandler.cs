using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Barcodes.Devices;

namespace ZenreNor.Mobile.Core.Barcodes
{
    /// <summary>
    /// Connects a scanning view model to the active barcode device: once initialized, <see cref="BarcodeService"/> listens to the device;
    /// disposing releases it.
    /// </summary>
    public sealed class BarcodeDeviceHandler : IDisposable
    {
        private static IBarcodeReaderExecutor Executor => ServiceLocator.Default.GetOptionalService<IBarcodeReaderService>() as IBarcodeReaderExecutor;

        /// <summary>
        /// Gets the barcode reader service listening to the active device; null before <see cref="InitializeDeviceHandler"/>,
        /// and when there is no barcode device.
        /// </summary>
        public IBarcodeReaderService BarcodeService { get; private set; }

        /// <summary>
        /// Gets whether barcodes may be read with the camera.
        /// </summary>
        public bool AllowCamera => Executor?.CanScanWithCamera ?? true;

        /// <summary>
        /// Gets the active barcode device and, when there is one, starts listening to it.
        /// </summary>
        /// <returns>The task.</returns>
        public async Task InitializeDeviceHandler()
        {
            var executor = Executor;
            if (executor == null)
            {
                return;
            }

            var device = await executor.GetDeviceAsync();
            if (device == null || device is EmptyBarcodeDevice)
            {
                return;
            }

            executor.ListenToScan();
            BarcodeService = (IBarcodeReaderService)executor;
        }

        /// <summary>
        /// Stops listening to the barcode device.
        /// </summary>
        public void Dispose()
        {
            BarcodeService?.StopListeningToScan();
            BarcodeService = null;
        }
    }
}
