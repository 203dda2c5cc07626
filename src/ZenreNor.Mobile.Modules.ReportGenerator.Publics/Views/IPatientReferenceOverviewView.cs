using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Views
{
    /// <summary>
    /// The overview of the references of a patient.
    /// </summary>
    public interface IPatientReferenceOverviewView : IView
    {
    }
}
