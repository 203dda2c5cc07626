using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Views
{
    /// <summary>
    /// The medical history of the patient.
    /// </summary>
    public interface IMedicalHistoryView : IView
    {
    }
}
