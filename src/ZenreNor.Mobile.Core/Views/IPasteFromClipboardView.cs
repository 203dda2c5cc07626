using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The view taking a barcode pasted from the clipboard.
    /// </summary>
    public interface IPasteFromClipboardView : IView
    {
    }
}
