using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// Confirming a prescription.
    /// </summary>
    public interface IPrescriptionConfirmView : IView
    {
    }
}
