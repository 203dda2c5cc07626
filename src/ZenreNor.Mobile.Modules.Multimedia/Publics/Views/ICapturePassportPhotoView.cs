using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// Taking a passport photo with the camera.
    /// </summary>
    public interface ICapturePassportPhotoView : IView
    {
    }
}
