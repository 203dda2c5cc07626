using System;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Barcodes.Devices
{
    /// <summary>
    /// Base of the bluetooth barcode scanners; the platform device connects in <see cref="BarcodeDevice.ScanAsync"/>
    /// and hands each barcode it receives to <see cref="CreateAndSendBarcode"/>.
    /// </summary>
    public abstract class BluetoothBarcodeDevice : BarcodeDevice, IBluetoothBarcodeDevice
    {
        /// <summary>
        /// Creates a bluetooth barcode device.
        /// </summary>
        /// <param name="name">The name of the device.</param>
        /// <param name="address">The physical address of the device.</param>
        /// <param name="bluetoothDeviceType">The bluetooth device type.</param>
        protected BluetoothBarcodeDevice(string name, string address, BluetoothDeviceType bluetoothDeviceType)
            : base(name)
        {
            Address = address;
            BluetoothDeviceType = bluetoothDeviceType;
        }

        /// <inheritdoc />
        public override event EventHandler<BarcodeReadEventArgs> OnBarcodeScanned;

        /// <inheritdoc />
        public string Address { get; }

        /// <inheritdoc />
        public BluetoothDeviceType BluetoothDeviceType { get; }

        /// <inheritdoc />
        public string BatteryLevel { get; protected set; } = string.Empty;

        /// <summary>
        /// Raises <see cref="OnBarcodeScanned"/>, on the UI thread, with the barcode received from the device.
        /// </summary>
        /// <param name="barcode">The text of the barcode.</param>
        protected void CreateAndSendBarcode(string barcode)
        {
            var result = new ScannedBarcodeResult(true, new ScannedBarcode(DateTime.UtcNow, this, barcode));
            ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() =>
            {
                OnBarcodeScanned?.Invoke(this, new BarcodeReadEventArgs(result));
            });
        }
    }
}
