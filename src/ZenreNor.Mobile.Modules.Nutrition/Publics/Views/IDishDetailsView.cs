using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// The details of a dish.
    /// </summary>
    public interface IDishDetailsView : IView
    {
    }
}
