using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Views
{
    /// <summary>
    /// The view of a patient selection report, whose results are patients.
    /// </summary>
    public interface IPatientSelectionReportView : IView
    {
    }
}
