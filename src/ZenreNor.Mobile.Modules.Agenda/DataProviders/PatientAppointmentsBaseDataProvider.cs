/*
 * Shared base for agenda-id appointment providers: it always lets the service caller be created
 * and registers a converter that turns the raw result into appointments grouped by LegacyDate.
 * Derived classes supply the repository call and may reorder the groups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Agenda.DataProviders.Base;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders
{
    /// <inheritdoc />
    internal abstract class PatientAppointmentsBaseDataProvider : ServiceCallerBaseDataProvider
    {
        /// <inheritdoc />
        protected override Task<bool> CanCreateServiceCaller()
        {
            // Always true, so RetrieveDataProviderAsync never falls back to GetDefaultDataProvider
            // for these providers.
            return Task.FromResult(true);
        }

        /// <inheritdoc />
        protected override void RegisterConverter(IRegisterConverterData data)
        {
            base.RegisterConverter(data);
            // GroupedPatientAppointments is virtual, so the registered delegate dispatches to a
            // derived override, which is how the past and upcoming providers add their ordering.
            data.RegisterConverter<IEnumerable<IGrouping<DateTime, IAppointment>>>(GroupedPatientAppointments);
        }

        protected virtual IEnumerable<IGrouping<DateTime, IAppointment>> GroupedPatientAppointments(object appointments)
        {
            // The casts throw if the result is not an IEnumerable<IObjectModel> or an item is not
            // an IAppointment; groups are left in order of first appearance.
            return ((IEnumerable<IObjectModel>)appointments).Cast<IAppointment>().GroupBy(appointment => appointment.LegacyDate);
        }
    }
}
