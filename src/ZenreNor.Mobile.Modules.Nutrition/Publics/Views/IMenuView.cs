using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// A menu.
    /// </summary>
    public interface IMenuView : IView
    {
    }
}
