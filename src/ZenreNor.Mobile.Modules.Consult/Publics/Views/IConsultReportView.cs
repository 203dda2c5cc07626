using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Views
{
    /// <summary>
    /// The consult report of a patient.
    /// </summary>
    public interface IConsultReportView : IView
    {
    }
}
