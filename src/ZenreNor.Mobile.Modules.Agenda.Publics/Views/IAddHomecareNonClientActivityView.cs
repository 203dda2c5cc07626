using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The screen to add a homecare non-client activity.
    /// </summary>
    public interface IAddHomecareNonClientActivityView : IView
    {
    }
}
