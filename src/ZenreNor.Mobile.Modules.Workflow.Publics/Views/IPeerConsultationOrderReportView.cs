using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The report of peer consultation orders.
    /// </summary>
    public interface IPeerConsultationOrderReportView : IView
    {
    }
}
