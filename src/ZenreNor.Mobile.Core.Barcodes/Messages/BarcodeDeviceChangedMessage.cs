namespace ZenreNor.Mobile.Core.Barcodes.Messages
{
    /// <summary>
    /// Sent when the user made another barcode device the active one.
    /// </summary>
    public sealed class BarcodeDeviceChangedMessage : IMessage
    {
    }
}
