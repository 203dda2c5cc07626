using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Views
{
    /// <summary>
    /// The menu templates.
    /// </summary>
    public interface IMenuTemplatesView : IView
    {
    }
}
