using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The view scanning a barcode with the camera.
    /// </summary>
    public interface ICameraBarcodeView : IView
    {
    }
}
