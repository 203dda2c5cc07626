using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The selection of a physician from the homecare activities overviews.
    /// </summary>
    public interface ISelectPhysicianByHomecareActivitiesOverviewView : IView
    {
    }
}
