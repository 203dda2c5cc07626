using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Barcodes.Devices
{
    /// <summary>
    /// Base of the named barcode devices that scan by themselves and raise <see cref="OnBarcodeScanned"/> for what they read.
    /// While active, the device handles the <see cref="BluetoothDeviceScannedBarcodeMessage"/>s sent by scanners outside the app.
    /// </summary>
    public abstract class BarcodeDevice : IBarcodeDevice, IScanWithBarcodeDevice
    {
        /// <summary>
        /// Creates a barcode device.
        /// </summary>
        /// <param name="name">The name of the device.</param>
        protected BarcodeDevice(string name)
        {
            Name = name;
        }

        /// <inheritdoc />
        public string Name { get; }

        /// <inheritdoc />
        public abstract event EventHandler<BarcodeReadEventArgs> OnBarcodeScanned;

        /// <inheritdoc />
        public void ActivateScanDevice()
        {
            ServiceLocator.Default.GetService<IMessagingService>().Subscribe<BluetoothDeviceScannedBarcodeMessage>(this, OnBarcodeReceivedFromDevice);
        }

        /// <inheritdoc />
        public void DeactivateScanDevice()
        {
            ServiceLocator.Default.GetService<IMessagingService>().Unsubscribe<BluetoothDeviceScannedBarcodeMessage>(this);
        }

        /// <inheritdoc />
        public void AttachOnBarcodeScanned(EventHandler<BarcodeReadEventArgs> barcodeScannedHandler)
        {
            OnBarcodeScanned += barcodeScannedHandler;
        }

        /// <inheritdoc />
        public void DetachOnBarcodeScanned(EventHandler<BarcodeReadEventArgs> barcodeScannedHandler)
        {
            OnBarcodeScanned -= barcodeScannedHandler;
        }

        /// <inheritdoc />
        public abstract Task ScanAsync();

        /// <inheritdoc />
        public abstract void Cancel();

        /// <summary>
        /// Handles a barcode delivered by a scanner outside the app. Devices that receive their barcodes otherwise (intents) ignore it.
        /// </summary>
        /// <param name="bluetootDeviceScannedBarcodeMessage">The message holding the scanned barcodes.</param>
        protected virtual void OnBarcodeReceivedFromDevice(BluetoothDeviceScannedBarcodeMessage bluetootDeviceScannedBarcodeMessage)
        {
        }
    }
}
