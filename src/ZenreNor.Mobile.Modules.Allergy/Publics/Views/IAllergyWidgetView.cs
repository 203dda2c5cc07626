using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Allergy.Publics.Views
{
    /// <summary>
    /// The widget that shows all allergies of a patient.
    /// </summary>
    public interface IAllergyWidgetView : IView
    {
    }
}
