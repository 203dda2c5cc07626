using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// A dish.
    /// </summary>
    public interface IDishView : IView
    {
    }
}
