using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The view listing the log entries.
    /// </summary>
    public interface ILogView : IView
    {
    }
}
