using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// An image shown full screen.
    /// </summary>
    public interface IFullScreenImageView : IView
    {
    }
}
