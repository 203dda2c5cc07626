/*
 * Base for ticket providers: each ticket is stamped with the logo URL of the context it came from,
 * and a converter groups tickets by the formatted year and month of StartDatePlan. Derived classes
 * only supply the per-context repository call.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.DataProviders.Base;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders
{
    /// <inheritdoc />
    internal abstract class PatientAppointmentsTicketBaseDataProvider : ServiceCallerMultiPortalBaseDataProvider<IPatientAppointmentTicket>
    {
        /// <inheritdoc />
        protected override void RegisterConverter(IRegisterConverterData data)
        {
            base.RegisterConverter(data);
            data.RegisterConverter<IEnumerable<IGrouping<string, IPatientAppointmentTicket>>>(GroupedPatientAppointments);
        }

        private IEnumerable<IGrouping<string, IPatientAppointmentTicket>> GroupedPatientAppointments(object appointments)
        {
            // Keys are formatted strings rather than dates, so tickets from different days of one
            // month share a group, and groups follow first appearance instead of being sorted.
            return ((IEnumerable<IPatientAppointmentTicket>)appointments).Cast<IPatientAppointmentTicket>().GroupBy(appointment => new DateTimeYearMonthFormat(appointment.StartDatePlan).FormattedString);
        }

        protected override IEnumerable<IPatientAppointmentTicket> GetObjectsToAdd(ServiceCallResult serviceCallResult, IHasContext hasContext)
        {
            // The base result is extended here, not replaced, so the stamping runs on top of
            // whatever objects the base selects.
            var baseResult = base.GetObjectsToAdd(serviceCallResult, hasContext);

            SetCarePortalLogo(hasContext, baseResult);
            return baseResult;
        }

        private static void SetCarePortalLogo(IHasContext hasContext, IEnumerable<IPatientAppointmentTicket> appointmentTickets)
        {
            // Every ticket from one context receives that context's LogoUrl.
            appointmentTickets.ToList().ForEach(objectToAdd => objectToAdd.LogoUrl = hasContext.LogoUrl);
        }
    }
}
