using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Views
{
    /// <summary>
    /// The view showing the details of one report result.
    /// </summary>
    public interface IReportResultDetailsView : IView
    {
    }
}
