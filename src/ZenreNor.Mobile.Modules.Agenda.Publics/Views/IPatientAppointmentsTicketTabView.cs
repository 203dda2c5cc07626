using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The tabs with the appointment tickets of a patient.
    /// </summary>
    public interface IPatientAppointmentsTicketTabView : IView
    {
    }
}
