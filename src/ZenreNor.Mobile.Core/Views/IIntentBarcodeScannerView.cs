using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The view scanning a barcode through an intent of the device.
    /// </summary>
    public interface IIntentBarcodeScannerView : IView
    {
    }
}
