using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.XF.Application.Views.Interfaces
{
    /// <summary>
    /// The overview of the shell actions and options that do not fit in the tab bar.
    /// </summary>
    public interface IShellMoreView : IView
    {
    }
}
