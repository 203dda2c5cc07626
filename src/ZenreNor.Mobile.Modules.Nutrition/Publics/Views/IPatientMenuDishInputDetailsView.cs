using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// The details of a dish input of a patient menu.
    /// </summary>
    public interface IPatientMenuDishInputDetailsView : IView
    {
    }
}
