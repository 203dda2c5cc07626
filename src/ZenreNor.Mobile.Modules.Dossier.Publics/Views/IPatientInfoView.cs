using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Views
{
    /// <summary>
    /// The patient's information: details, core data and practitioner.
    /// </summary>
    public interface IPatientInfoView : IView
    {
    }
}
