using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The page for making goal reports.
    /// </summary>
    public interface IGoalReportView : IView
    {
    }
}
