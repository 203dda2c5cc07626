using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Performance.Publics.Views
{
    /// <summary>
    /// The view measuring the duration of server calls.
    /// </summary>
    public interface IPerformanceView : IView
    {
    }
}
