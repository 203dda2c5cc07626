using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Barcodes.Views.Interfaces
{
    /// <summary>
    /// The view listing the bluetooth barcode devices to choose from.
    /// </summary>
    public interface IBluetoothScanListView : IView
    {
    }
}
