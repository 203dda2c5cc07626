using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.XF.Application.Views.Interfaces
{
    /// <summary>
    /// The view in which the user picks the actions shown in the tab bar.
    /// </summary>
    public interface IShellPersonalizeView : IView
    {
    }
}
