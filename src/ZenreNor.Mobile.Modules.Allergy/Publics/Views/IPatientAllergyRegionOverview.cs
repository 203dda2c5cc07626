using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Allergy.Publics.Views
{
    /// <summary>
    /// The allergies of a patient shown as a region, with a status line when there are none.
    /// </summary>
    public interface IPatientAllergyRegionOverview : IView
    {
    }
}
