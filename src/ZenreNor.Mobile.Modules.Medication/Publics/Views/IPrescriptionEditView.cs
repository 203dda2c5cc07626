using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// Editing a prescription.
    /// </summary>
    public interface IPrescriptionEditView : IView
    {
    }
}
