/*
 * Supplies pagers over patient appointment lists: upcoming, past and waiting-list appointments for
 * a set of agendas, and upcoming and past appointment tickets for a context. Each method builds a
 * collection caller from a definition and maps elements to a concrete model class behind the
 * public interface. The caller is then wrapped with AsPager and returned as an IPager.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Agenda.Repositories
{
    /// <inheritdoc />
    public class PatientAppointmentsRepository : Repository, IPatientAppointmentsRepository
    {
        /// <summary>
        /// Gets singleton instance of this <see cref="IPatientAppointmentsRepository"/>
        /// </summary>
        public static PatientAppointmentsRepository Instance
        {
            get
            {
                // The cast succeeds only if the repository registered for
                // IPatientAppointmentsRepository is this class.
                return (PatientAppointmentsRepository) ServiceLocator.Default.GetService<Core.Services.Interface.IRepositoryService>().GetRepository<IPatientAppointmentsRepository>();
            }
        }

        /// <inheritdoc />
        public IPager<IEnumerable<IAppointment>> GetUpcomingPatientAppointmentsForAgendas(HiXCollectionReference agendaIds)
        {
            // The agenda-based lists use the default Factory and pass the agenda collection
            // reference straight to the definition.
            return Factory.CreateCollectionServiceCaller<IAppointment, Models.Appointment>(
                new GetUpcomingPatientAppointmentsForAgendasServiceCallDefinition(
                    agendaIds)).AsPager();
        }

        /// <inheritdoc />
        public IPager<IEnumerable<IAppointment>> GetPastPatientAppointmentsForAgendas(HiXCollectionReference agendaIds)
        {
            return Factory.CreateCollectionServiceCaller<IAppointment, Models.Appointment>(
                new GetPastPatientAppointmentsForAgendasServiceCallDefinition(
                    agendaIds)).AsPager();
        }

        /// <inheritdoc />
        public IPager<IEnumerable<IWaitingListAppointment>> GetWaitingListPatientAppointmentsForAgendas(HiXCollectionReference agendaIds)
        {
            // Waiting-list entries are built as WaitingListAppointment rather than Appointment.
            return Factory.CreateCollectionServiceCaller<IWaitingListAppointment, Models.WaitingListAppointment>(
                new GetWaitingListPatientAppointmentsForAgendasServiceCallDefinition(
                    agendaIds)).AsPager();
        }

        /// <inheritdoc/>
        public IPager<IEnumerable<IPatientAppointmentTicket>> GetUpcomingPatientAppointments(IHasContext context)
        {
            // The ticket definitions take no arguments. Their scope comes from the factory that
            // GetFactory returns for the supplied context, not from the default Factory.
            return GetFactory(context)
                .CreateCollectionServiceCaller<IPatientAppointmentTicket, Models.PatientAppointmentTicket>(new GetUpcomingPatientAppointmentsServiceCallDefinition()).AsPager();
        }
        /// <inheritdoc/>
        public IPager<IEnumerable<IPatientAppointmentTicket>> GetPastPatientAppointments(IHasContext context)
        {
            return GetFactory(context).CreateCollectionServiceCaller<IPatientAppointmentTicket, Models.PatientAppointmentTicket>(new GetPastPatientAppointmentsServiceCallDefinition()).AsPager();
        }
    }
}
