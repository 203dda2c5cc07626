using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// The prescriptions of the patient (version 2).
    /// </summary>
    public interface IPrescriptionsViewV2 : IView
    {
    }
}
