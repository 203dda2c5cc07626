using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// The administrations of the patient.
    /// </summary>
    public interface IAdministrationsView : IView
    {
    }
}
