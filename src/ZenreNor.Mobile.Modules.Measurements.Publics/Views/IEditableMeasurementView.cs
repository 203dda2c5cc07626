using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The view to enter or edit the values of a measurement.
    /// </summary>
    public interface IEditableMeasurementView : IView
    {
    }
}
