using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// The menus.
    /// </summary>
    public interface IMenusView : IView
    {
    }
}
