/*
 * Supplies past patient appointments for a set of agenda ids, reusing the inherited LegacyDate
 * grouping and ordering the groups newest date first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders
{
    /// <inheritdoc />
    internal class PastPatientAppointmentsDataProvider : PatientAppointmentsBaseDataProvider
    {
        /// <summary>
        /// Passed unchanged to the repository each time a service caller is created.
        /// </summary>
        private readonly HiXCollectionReference _agendaIds;

        public PastPatientAppointmentsDataProvider(HiXCollectionReference agendaIds)
        {
            _agendaIds = agendaIds;
        }

        /// <inheritdoc />
        protected override Task<IServiceCaller> CreateServiceCaller()
        {
            return Task.FromResult<IServiceCaller>(PatientAppointmentsRepository.Instance.GetPastPatientAppointmentsForAgendas(_agendaIds));
        }

        /// <inheritdoc />
        protected override IEnumerable<IGrouping<DateTime, IAppointment>> GroupedPatientAppointments(object appointments)
        {
            // Sorting descending on the date key puts, for example, the group for 5 March ahead of
            // the group for 1 March.
            return base.GroupedPatientAppointments(appointments).OrderByDescending(group => group.Key);
        }
    }
}
