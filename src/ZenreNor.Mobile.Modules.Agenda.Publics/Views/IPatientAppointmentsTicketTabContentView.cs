using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// One tab (upcoming or past) of the appointment tickets of a patient.
    /// </summary>
    public interface IPatientAppointmentsTicketTabContentView : IView
    {
    }
}
