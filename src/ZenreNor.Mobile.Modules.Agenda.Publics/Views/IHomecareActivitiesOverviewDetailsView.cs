using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The appointments of one homecare activities overview of a physician on a day.
    /// </summary>
    public interface IHomecareActivitiesOverviewDetailsView : IView
    {
    }
}
