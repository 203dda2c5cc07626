using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Allergy.Publics.Views
{
    /// <summary>
    /// The paged overview list of a patient's allergies.
    /// </summary>
    public interface IPatientAllergyOverviewView : IView
    {
    }
}
