using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Views
{
    /// <summary>
    /// The view on which the input of a report is filled in and its results are shown.
    /// </summary>
    public interface IReportView : IView
    {
    }
}
