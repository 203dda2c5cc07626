using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The view scanning a barcode.
    /// </summary>
    public interface IBarcodeScannerView : IView
    {
    }
}
