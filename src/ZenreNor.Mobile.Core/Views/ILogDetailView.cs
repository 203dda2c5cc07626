using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The view showing the details of one log entry.
    /// </summary>
    public interface ILogDetailView : IView
    {
    }
}
