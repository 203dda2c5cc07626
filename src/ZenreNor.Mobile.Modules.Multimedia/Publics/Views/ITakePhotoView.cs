using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// Taking photos for a document.
    /// </summary>
    public interface ITakePhotoView : IView
    {
    }
}
