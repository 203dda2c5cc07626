using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// A region with prescriptions of the patient (version 1).
    /// </summary>
    public interface IPrescriptionsRegionViewV1 : IView
    {
    }
}
