using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// Taking photos with the camera.
    /// </summary>
    public interface ICaptureImageView : IView
    {
    }
}
