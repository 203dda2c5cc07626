using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The region listing the inserted materials of the measurement session.
    /// </summary>
    public interface IMeasurementSessionInsertedMaterialsOverviewRegionView : IView
    {
    }
}
