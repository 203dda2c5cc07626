using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The overlay view shown while the user authenticates.
    /// </summary>
    public interface IAuthenticationOverlayView : IView
    {
    }
}
