using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.XF.Application.Views.Interfaces
{
    /// <summary>
    /// The tabbed shell showing the start or patient actions.
    /// </summary>
    public interface IShellView : IView
    {
    }
}
