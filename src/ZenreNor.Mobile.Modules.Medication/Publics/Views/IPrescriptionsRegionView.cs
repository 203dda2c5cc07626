using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// A region with prescriptions of the patient.
    /// </summary>
    public interface IPrescriptionsRegionView : IView
    {
    }
}
