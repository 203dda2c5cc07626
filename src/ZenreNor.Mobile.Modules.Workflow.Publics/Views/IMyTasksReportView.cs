using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The report of the user's own tasks.
    /// </summary>
    public interface IMyTasksReportView : IView
    {
    }
}
