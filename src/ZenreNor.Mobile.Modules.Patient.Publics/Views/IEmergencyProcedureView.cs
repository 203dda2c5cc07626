using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Patient.Publics.Views
{
    /// <summary>
    /// The view showing the emergency procedure for a patient, where the reason for the emergency access is chosen.
    /// </summary>
    public interface IEmergencyProcedureView : IView
    {
    }
}
