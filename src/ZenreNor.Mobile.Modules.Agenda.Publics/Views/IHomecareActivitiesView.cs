using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The homecare activities (appointments) of a homecare activities overview.
    /// </summary>
    public interface IHomecareActivitiesView : IView
    {
    }
}
