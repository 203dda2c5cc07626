using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The details of one action.
    /// </summary>
    public interface IActionView : IView
    {
    }
}
