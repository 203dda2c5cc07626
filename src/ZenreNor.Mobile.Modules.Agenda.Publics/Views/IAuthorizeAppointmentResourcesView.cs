using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The authorization of the direct time of one resource of an appointment.
    /// </summary>
    public interface IAuthorizeAppointmentResourcesView : IView
    {
    }
}
