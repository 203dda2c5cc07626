using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The page for making nursing reports.
    /// </summary>
    public interface INursingReportView : IView
    {
    }
}
