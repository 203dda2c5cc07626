using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The read-only overview of a patient's homecare activity.
    /// </summary>
    public interface IHomecarePatientActivityReadOnlyOverviewView : IView
    {
    }
}
