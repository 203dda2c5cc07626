using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The page showing all reports belonging to a goal.
    /// </summary>
    public interface IGoalReportForGoalRegistrationView : IView
    {
    }
}
