using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// Stopping medication of the patient.
    /// </summary>
    public interface IPatientMedicationStopView : IView
    {
    }
}
