using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// The choice of a meal moment on a date.
    /// </summary>
    public interface IMealMomentOnDateSelectionView : IView
    {
    }
}
