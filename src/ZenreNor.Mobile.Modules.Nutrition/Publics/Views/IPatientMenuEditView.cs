using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// Editing a patient menu.
    /// </summary>
    public interface IPatientMenuEditView : IView
    {
    }
}
