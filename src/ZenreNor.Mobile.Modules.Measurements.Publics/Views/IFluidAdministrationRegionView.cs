using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The region to enter one fluid administration.
    /// </summary>
    public interface IFluidAdministrationRegionView : IView
    {
    }
}
