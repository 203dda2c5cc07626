using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Views
{
    /// <summary>
    /// The overview of the patient's diagnoses.
    /// </summary>
    public interface IPatientDiagnosesOverviewView : IView
    {
    }
}
