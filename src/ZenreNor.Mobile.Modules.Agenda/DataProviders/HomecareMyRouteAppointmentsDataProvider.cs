/*
 * Builds the route screen list by running each service caller the first callback supplies,
 * collecting every appointment, and keeping only those dated yesterday, today or tomorrow under
 * localized titles. Each run first calls the error-reset callback, then reports sub-agenda names
 * through the second callback after each caller. The three day buckets are flattened into (title,
 * appointment) pairs and grouped by title, and that grouping is handed straight to
 * DataProvider.CreateWithRetrievedStatus, so no converter is involved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.DataProviders.Base;
using ZenreNor.Mobile.Modules.Agenda.Helpers;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using JetBrains.Annotations;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders
{
    /// <summary>
    ///     DataProvider that handles the appointments of the 'Mijn route' screen.
    ///     Appointments are grouped and structured in a list 'HomecareDayWithAppointments'
    ///     Converter is used to group the HomecareDayWithAppointments by day in an ListGrouped screen
    /// </summary>
    internal class HomecareMyRouteAppointmentsDataProvider : BaseDataProvider
    {
        private readonly Func<Task<IEnumerable<HomecareDayWithAppointmentServiceCaller>>> _getServiceCallersCallback;
        /// <summary>
        /// Receives the distinct sub-agenda names; the list feeding it is shared across all
        /// callers, so each call carries the names of every caller run so far.
        /// </summary>
        private readonly Action<IEnumerable<string>> _subAgendaNamesCallback;
        private readonly Action _resetCallsForError;

        public HomecareMyRouteAppointmentsDataProvider([NotNull] Func<Task<IEnumerable<HomecareDayWithAppointmentServiceCaller>>> getServiceCallersCallback, [NotNull] Action<IEnumerable<string>> subAgendaNames, [NotNull] Action resetCallsForError)
        {
            _getServiceCallersCallback = getServiceCallersCallback;
            _subAgendaNamesCallback = subAgendaNames;
            _resetCallsForError = resetCallsForError;
        }

        /// <inheritdoc />
        public override async Task<Core.Data.DataProvider> RetrieveDataProviderAsync()
        {
            // Runs before any caller executes, so the reset happens even when the caller list
            // turns out empty.
            _resetCallsForError();

            var appointments = await ProcessAppointmentsAsync();
            var appointmentsMadeIntoProxy = CreateAppointmentsProxyForGrouping(appointments);
            // GroupBy keeps the order in which keys first appear, so groups come out Yesterday,
            // Today, Tomorrow; a day with no appointments produces no pairs and therefore no group
            // at all.
            var groupedProxy = appointmentsMadeIntoProxy.GroupBy(a => a.Item1,
                a => a.Item2);

            return DataProvider.CreateWithRetrievedStatus(groupedProxy);
        }

        private async Task<List<HomecareDayWithAppointments>> ProcessAppointmentsAsync()
        {
            var homecareAppointments = new List<IHomecareAppointment>();
            var subAgendaNames = new List<string>();
            foreach (var serviceCall in await _getServiceCallersCallback())
            {
                var retrievedServiceCall = await serviceCall.ServiceCaller.ExecuteAsync();
                // A null Result is treated as an empty list, so that caller adds nothing but the
                // name callback still fires.
                var appointments = retrievedServiceCall.Result ?? Enumerable.Empty<HomecareAppointment>();
                foreach (HomecareAppointment appointment in appointments)
                {
                    // Awaited one appointment at a time, so the transfer-order checks run
                    // sequentially before each appointment is kept.
                    await HomecareMyRouteHelper.CheckTranferOrdersForAppointmentAsync(appointment);
                    homecareAppointments.Add(appointment);
                    subAgendaNames.Add(appointment.SubAgendaName);
                }

                _subAgendaNamesCallback(subAgendaNames.Distinct());
            }

            // Grouping happens only after every caller has finished, so appointments from all
            // callers share the same three buckets.
            return GroupAppointmentsByDay(homecareAppointments);
        }

        /// <summary>
        /// Sorts appointments into their corresponding date category (yesterday, today, tomorrow)
        /// </summary>
        /// <param name="appointments">The appointments that will be sorted</param>
        /// <returns>List of HomecareDayWithAppointments</returns>
        private List<HomecareDayWithAppointments> GroupAppointmentsByDay(List<IHomecareAppointment> appointments)
        {
            // Comparing Date.Date with DateTime.Today ignores the time of day; with today being
            // the 10th, an appointment on the 8th or 12th matches none of the three filters and is
            // dropped.
            var pastAppointments = appointments.Where(appointment => appointment.Date.Date == DateTime.Today.AddDays(-1));
            var todaysAppointments = appointments.Where(appointment => appointment.Date.Date == DateTime.Today);
            var futureAppointments = appointments.Where(appointment => appointment.Date.Date == DateTime.Today.AddDays(1));

            return new List<HomecareDayWithAppointments>()
            {
                new HomecareDayWithAppointments(ResourceService.GetResource("Agenda", "Yesterday"), pastAppointments),
                new HomecareDayWithAppointments(ResourceService.GetResource("Agenda", "Today"), todaysAppointments),
                new HomecareDayWithAppointments(ResourceService.GetResource("Agenda", "Tomorrow"), futureAppointments)
            };
        }

        /// <summary>
        /// Creates an appointment proxy
        /// Appointment names are used as key (TODAY, YESTERDAY, TOMORROW)
        /// </summary>
        /// <param name="groupedAppointments">The grouped appointments</param>
        /// <returns>IEnumerable of the 'proxy' entities of (appointment name, and the IObjectModel)</returns>
        private IEnumerable<(string, IObjectModel)> CreateAppointmentsProxyForGrouping(List<HomecareDayWithAppointments> groupedAppointments)
        {
            // The null guards make a null list or a day with null Appointments contribute nothing
            // instead of throwing.
            foreach (var app in groupedAppointments ?? Enumerable.Empty<HomecareDayWithAppointments>())
            {
                foreach (IObjectModel appointment in app.Appointments ?? Enumerable.Empty<IHomecareAppointment>())
                {
                    yield return (app.Title, appointment);
                }
            }
        }
    }
}
