using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// The prescriptions of the patient (version 1).
    /// </summary>
    public interface IPrescriptionsViewV1 : IView
    {
    }
}
