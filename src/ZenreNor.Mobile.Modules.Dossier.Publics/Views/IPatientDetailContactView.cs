using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Views
{
    /// <summary>
    /// The contacts of the patient.
    /// </summary>
    public interface IPatientDetailContactView : IView
    {
    }
}
