using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.XF.Application.Views.Interfaces
{
    /// <summary>
    /// The view in which filters are set and applied.
    /// </summary>
    public interface IFiltersView : IView
    {
    }
}
