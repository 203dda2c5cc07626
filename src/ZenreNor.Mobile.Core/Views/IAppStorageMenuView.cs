using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The menu view of the application storage.
    /// </summary>
    public interface IAppStorageMenuView : IView
    {
    }
}
