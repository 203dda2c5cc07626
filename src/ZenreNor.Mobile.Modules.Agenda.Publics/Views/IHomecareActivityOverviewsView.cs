using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The list of the user's recent homecare activities overviews.
    /// </summary>
    public interface IHomecareActivityOverviewsView : IView
    {
    }
}
