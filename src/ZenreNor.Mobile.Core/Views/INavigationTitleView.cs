using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The view shown as the title of the navigation bar.
    /// </summary>
    public interface INavigationTitleView : IView
    {
    }
}
