using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// The details of a dish of a patient menu.
    /// </summary>
    public interface IPatientMenuDishDetailsView : IView
    {
    }
}
