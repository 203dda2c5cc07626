using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Repositories
{
    /// <summary>
    /// Gives the upcoming, past and waiting list appointments of the patients in agendas, and the appointment
    /// tickets of the patient in context.
    /// </summary>
    public interface IPatientAppointmentsRepository : IRepository
    {
        /// <summary>
        /// The upcoming patient appointments in the agendas <paramref name="agendaIds"/>, page by page.
        /// </summary>
        IPager<IEnumerable<IAppointment>> GetUpcomingPatientAppointmentsForAgendas(HiXCollectionReference agendaIds);

        /// <summary>
        /// The past patient appointments in the agendas <paramref name="agendaIds"/>, page by page.
        /// </summary>
        IPager<IEnumerable<IAppointment>> GetPastPatientAppointmentsForAgendas(HiXCollectionReference agendaIds);

        /// <summary>
        /// The waiting list appointments in the agendas <paramref name="agendaIds"/>, page by page.
        /// </summary>
        IPager<IEnumerable<IWaitingListAppointment>> GetWaitingListPatientAppointmentsForAgendas(HiXCollectionReference agendaIds);

        /// <summary>
        /// The upcoming appointment tickets of the patient in <paramref name="context"/>, page by page.
        /// </summary>
        IPager<IEnumerable<IPatientAppointmentTicket>> GetUpcomingPatientAppointments(IHasContext context);

        /// <summary>
        /// The past appointment tickets of the patient in <paramref name="context"/>, page by page.
        /// </summary>
        IPager<IEnumerable<IPatientAppointmentTicket>> GetPastPatientAppointments(IHasContext context);
    }
}
