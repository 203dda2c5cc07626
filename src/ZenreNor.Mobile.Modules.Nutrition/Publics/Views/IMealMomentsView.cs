using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// The meal moments.
    /// </summary>
    public interface IMealMomentsView : IView
    {
    }
}
