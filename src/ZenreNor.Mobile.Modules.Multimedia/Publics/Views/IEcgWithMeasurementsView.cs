using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// An ECG document with its measurements.
    /// </summary>
    public interface IEcgWithMeasurementsView : IView
    {
    }
}
