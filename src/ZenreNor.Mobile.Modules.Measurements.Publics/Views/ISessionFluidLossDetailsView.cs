using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The details of one session fluid loss.
    /// </summary>
    public interface ISessionFluidLossDetailsView : IView
    {
    }
}
