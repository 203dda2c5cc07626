using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The search for a fluid loss definition.
    /// </summary>
    public interface IFluidLossDefinitionSearchView : IView
    {
    }
}
