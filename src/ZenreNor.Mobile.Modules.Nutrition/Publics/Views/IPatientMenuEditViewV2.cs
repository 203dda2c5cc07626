using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// Editing a patient menu (version 2).
    /// </summary>
    public interface IPatientMenuEditViewV2 : IView
    {
    }
}
