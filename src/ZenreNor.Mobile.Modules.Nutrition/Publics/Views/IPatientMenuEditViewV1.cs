using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// Editing a patient menu (version 1).
    /// </summary>
    public interface IPatientMenuEditViewV1 : IView
    {
    }
}
