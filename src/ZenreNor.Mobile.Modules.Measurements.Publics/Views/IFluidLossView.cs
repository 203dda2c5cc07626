using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The view to register fluid losses for the patient.
    /// </summary>
    public interface IFluidLossView : IView
    {
    }
}
