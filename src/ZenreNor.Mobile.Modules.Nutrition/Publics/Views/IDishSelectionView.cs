using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// The choice of a dish.
    /// </summary>
    public interface IDishSelectionView : IView
    {
    }
}
