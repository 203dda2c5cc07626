using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The search for a fluid administration definition.
    /// </summary>
    public interface IFluidAdministrationDefinitionSearchView : IView
    {
    }
}
