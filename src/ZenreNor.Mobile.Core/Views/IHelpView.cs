using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The view showing the help of the application.
    /// </summary>
    public interface IHelpView : IView
    {
    }
}
