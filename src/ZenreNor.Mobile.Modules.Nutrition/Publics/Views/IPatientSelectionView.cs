using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// The choice of a patient in the nutrition module.
    /// </summary>
    public interface IPatientSelectionView : IView
    {
    }
}
