/*
 * Carries a barcode string through the messaging service to subscribed Bluetooth devices, which
 * report it as a scan.
 */
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes.Messages;

internal class BarcodeUpdatedMessage : IMessage
{
    public string Barcode { get; }

    public BarcodeUpdatedMessage(string barcode)
    {
        Barcode = barcode;
    }
}
