using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The details of one session fluid administration.
    /// </summary>
    public interface ISessionFluidAdministrationDetailsView : IView
    {
    }
}
