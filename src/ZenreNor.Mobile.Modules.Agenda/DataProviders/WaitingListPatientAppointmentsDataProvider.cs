/*
 * Supplies waiting-list appointments for a set of agenda ids: the service caller is always
 * created, and the registered converter turns the raw result into groups keyed by registration
 * date. It derives from ServiceCallerBaseDataProvider directly, so it does not share the
 * LegacyDate grouping of the patient appointment providers.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Agenda.DataProviders.Base;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders
{
    /// <inheritdoc />
    internal class WaitingListPatientAppointmentsDataProvider : ServiceCallerBaseDataProvider
    {
        /// <summary>
        /// Passed unchanged to the repository each time a service caller is created.
        /// </summary>
        private readonly HiXCollectionReference _agendaIds;

        public WaitingListPatientAppointmentsDataProvider(HiXCollectionReference agendaIds)
        {
            _agendaIds = agendaIds;
        }

        /// <inheritdoc />
        protected override Task<bool> CanCreateServiceCaller()
        {
            // Always true, so the default not-initiated data provider is never returned here.
            return Task.FromResult(true);
        }

        /// <inheritdoc />
        protected override Task<IServiceCaller> CreateServiceCaller()
        {
            return Task.FromResult<IServiceCaller>(PatientAppointmentsRepository.Instance.GetWaitingListPatientAppointmentsForAgendas(_agendaIds));
        }

        /// <inheritdoc />
        protected override void RegisterConverter(IRegisterConverterData data)
        {
            base.RegisterConverter(data);
            // The converter runs on the caller's successful result and replaces the flat list with
            // date groups.
            data.RegisterConverter<IEnumerable<IGrouping<DateTime, IWaitingListAppointment>>>(GroupedPatientAppointments);
        }

        private IEnumerable<IGrouping<DateTime, IWaitingListAppointment>> GroupedPatientAppointments(object appointments)
        {
            // Grouped by the date of RegistrationDateTime, newest registration first.
            return ((IEnumerable<IObjectModel>)appointments).Cast<IWaitingListAppointment>().GroupBy(appointment => appointment.RegistrationDateTime.Date)
                .OrderByDescending(group => group.Key);
        }
    }
}
