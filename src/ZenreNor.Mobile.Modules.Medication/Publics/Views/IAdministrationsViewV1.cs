using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// The administrations of the patient (version 1).
    /// </summary>
    public interface IAdministrationsViewV1 : IView
    {
    }
}
