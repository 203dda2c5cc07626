using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The authorization of one patient appointment of an appointment.
    /// </summary>
    public interface IAuthorizeAppointmentPatientView : IView
    {
    }
}
