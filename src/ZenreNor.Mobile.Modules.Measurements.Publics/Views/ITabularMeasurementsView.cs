using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The patient's measurements as a table.
    /// </summary>
    public interface ITabularMeasurementsView : IView
    {
    }
}
