using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// The widget with the actual prescriptions of the patient.
    /// </summary>
    public interface IWidgetActualPrescriptionsView : IView
    {
    }
}
