using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// The prescriptions of the patient.
    /// </summary>
    public interface IPrescriptionsView : IView
    {
    }
}
