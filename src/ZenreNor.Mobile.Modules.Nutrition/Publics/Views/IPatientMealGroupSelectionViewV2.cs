using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// The choice of a patient meal group (version 2).
    /// </summary>
    public interface IPatientMealGroupSelectionViewV2 : IView
    {
    }
}
