using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The view to enter or edit one event.
    /// </summary>
    public interface IEventView : IView
    {
    }
}
