using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// Moving an administration to another time.
    /// </summary>
    public interface IMoveAdministrationView : IView
    {
    }
}
