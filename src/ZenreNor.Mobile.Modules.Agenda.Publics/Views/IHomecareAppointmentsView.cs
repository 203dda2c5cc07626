using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The homecare appointments (my route) of the user.
    /// </summary>
    public interface IHomecareAppointmentsView : IView
    {
    }
}
