namespace ZenreNor.Mobile.Core.Barcodes.Devices
{
    /// <summary>
    /// Our empty barcode device, which can be assigned as "unassigned" device to the barcode device factory.
    /// </summary>
    public class EmptyBarcodeDevice : IBarcodeDevice, IBluetoothBarcodeDevice
    {
        /// <inheritdoc />
        public string Name => "EmptyBarcode";
        /// <inheritdoc />
        public string Address => string.Empty;

        /// <inheritdoc />
        public BluetoothDeviceType BluetoothDeviceType => BluetoothDeviceType.Unknown;
        /// <inheritdoc />
        public string BatteryLevel => string.Empty;
    }
}
