using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The overview of the patient's events.
    /// </summary>
    public interface IEventsOverviewView : IView
    {
    }
}
