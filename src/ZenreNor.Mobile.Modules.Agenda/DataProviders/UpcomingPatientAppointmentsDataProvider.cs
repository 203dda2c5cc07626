/*
 * Supplies upcoming patient appointments for a set of agenda ids, reusing the inherited LegacyDate
 * grouping and ordering the groups earliest date first.
 */
using ZenreNor.Mobile.Core.Data;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders
{
    /// <inheritdoc />
    internal class UpcomingPatientAppointmentsDataProvider : PatientAppointmentsBaseDataProvider
    {
        /// <summary>
        /// Passed unchanged to the repository each time a service caller is created.
        /// </summary>
        private readonly HiXCollectionReference _agendaIds;

        public UpcomingPatientAppointmentsDataProvider(HiXCollectionReference agendaIds)
        {
            _agendaIds = agendaIds;
        }

        /// <inheritdoc />
        protected override Task<IServiceCaller> CreateServiceCaller()
        {
            return Task.FromResult<IServiceCaller>(PatientAppointmentsRepository.Instance.GetUpcomingPatientAppointmentsForAgendas(_agendaIds));
        }

        /// <inheritdoc />
        protected override IEnumerable<IGrouping<DateTime, IAppointment>> GroupedPatientAppointments(object appointments)
        {
            // Sorting ascending on the date key puts, for example, the group for 1 March ahead of
            // the group for 5 March.
            return base.GroupedPatientAppointments(appointments).OrderBy(group => group.Key);
        }
    }
}
