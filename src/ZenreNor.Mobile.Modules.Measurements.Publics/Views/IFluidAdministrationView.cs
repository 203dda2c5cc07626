using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The view to register fluid administrations for the patient.
    /// </summary>
    public interface IFluidAdministrationView : IView
    {
    }
}
