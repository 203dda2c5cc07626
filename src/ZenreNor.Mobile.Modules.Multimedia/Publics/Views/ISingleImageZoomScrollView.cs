using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// A single image that can be zoomed and scrolled.
    /// </summary>
    public interface ISingleImageZoomScrollView : IView
    {
    }
}
