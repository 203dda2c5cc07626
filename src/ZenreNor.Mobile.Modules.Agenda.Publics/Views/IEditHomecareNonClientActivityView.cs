using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The screen to edit a homecare non-client activity.
    /// </summary>
    public interface IEditHomecareNonClientActivityView : IView
    {
    }
}
