using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The view to enter a measurement from a template.
    /// </summary>
    public interface IMeasurementView : IView
    {
    }
}
