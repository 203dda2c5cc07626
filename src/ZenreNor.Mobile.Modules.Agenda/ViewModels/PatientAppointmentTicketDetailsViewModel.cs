/*
 * Wraps one appointment ticket in an object view model for the ticket details view, adding nothing
 * beyond handing the ticket to the base constructor.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public class PatientAppointmentTicketDetailsViewModel : ObjectViewModel<IPatientAppointmentTicket>
    {
        public PatientAppointmentTicketDetailsViewModel(IPatientAppointmentTicket appointment) : base(appointment)
        {
        }
    }
}
