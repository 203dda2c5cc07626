using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Results.Publics.Views
{
    /// <summary>
    /// The lab report of one result of a patient.
    /// </summary>
    public interface IPatientLabReportView : IView
    {
    }
}
