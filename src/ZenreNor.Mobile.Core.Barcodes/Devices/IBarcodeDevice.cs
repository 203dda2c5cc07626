namespace ZenreNor.Mobile.Core.Barcodes.Devices
{
    /// <summary>
    /// This interface is the base of all kind of barcode devices.
    /// </summary>
    public interface IBarcodeDevice
    {
        /// <summary>
        /// Gets the name of the barcode device. Like devicename in pascal.
        /// </summary>
        string Name { get; }
    }
}
