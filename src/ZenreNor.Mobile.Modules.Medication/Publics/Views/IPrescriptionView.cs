using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// A prescription.
    /// </summary>
    public interface IPrescriptionView : IView
    {
    }
}
