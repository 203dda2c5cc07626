using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The view showing information about the application.
    /// </summary>
    public interface IAboutView : IView
    {
    }
}
