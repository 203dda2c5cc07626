using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The page showing the details of a problem registration in the nursing report.
    /// </summary>
    public interface INursingReportProblemRegistrationDetailView : IView
    {
    }
}
