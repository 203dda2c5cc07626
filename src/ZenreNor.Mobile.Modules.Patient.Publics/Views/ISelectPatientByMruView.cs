using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Patient.Publics.Views
{
    /// <summary>
    /// The overview of the most recently used patients, from which a patient is selected.
    /// </summary>
    public interface ISelectPatientByMruView : IView
    {
    }
}
