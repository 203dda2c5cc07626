using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Views
{
    /// <summary>
    /// The view showing one reference of a patient.
    /// </summary>
    public interface IPatientReferenceView : IView
    {
    }
}
