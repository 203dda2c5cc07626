using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// An administration.
    /// </summary>
    public interface IAdministrationView : IView
    {
    }
}
