using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Views
{
    /// <summary>
    /// The list of the available reports.
    /// </summary>
    public interface IReportsView : IView
    {
    }
}
