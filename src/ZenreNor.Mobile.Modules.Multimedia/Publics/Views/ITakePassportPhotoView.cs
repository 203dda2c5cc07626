using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// Taking a passport photo.
    /// </summary>
    public interface ITakePassportPhotoView : IView
    {
    }
}
