using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The intervals of one event.
    /// </summary>
    public interface IEventIntervalsView : IView
    {
    }
}
