using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The tabular overview of the patient's measurements.
    /// </summary>
    public interface IMeasurementTabularOverviewView : IView
    {
    }
}
