/*
 * Fetches homecare activities overviews for the time window built from a date and turns them into
 * appointments and non-client activity parts, grouped under Yesterday, Today or Tomorrow headings.
 * The async converter first applies pending mutations to the client appointments and checks their
 * transfer orders. It then reports their distinct sub-agenda names through a callback and keeps
 * only items overlapping the window. The error-reset callback runs in
 * BeforeRetrieveDataProviderAsync, ahead of retrieval.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.DataProviders.Base;
using ZenreNor.Mobile.Modules.Agenda.Helpers;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders
{
    internal class HomecareMyRouteActivitiesDetailsDataProvider : ServiceCallerBaseDataProvider
    {
        /// <summary>
        /// Built from the constructor date; when IsEmpty the provider refuses to create a service
        /// caller.
        /// </summary>
        private readonly TimeWindow _timeWindow;
        private readonly Action<IEnumerable<string>> _subAgendaNames;
        private readonly Action _resetCallsForError;

        public HomecareMyRouteActivitiesDetailsDataProvider(DateTime date, Action<IEnumerable<string>> subAgendaNames, Action resetCallsForError)
        {
            _timeWindow = new TimeWindow(date);
            _subAgendaNames = subAgendaNames;
            _resetCallsForError = resetCallsForError;
        }

        protected override Task<bool> CanCreateServiceCaller()
        {
            return Task.FromResult(!_timeWindow.IsEmpty);
        }

        protected override Task BeforeRetrieveDataProviderAsync()
        {
            _resetCallsForError();
            return base.BeforeRetrieveDataProviderAsync();
        }

        protected override Task<IServiceCaller> CreateServiceCaller()
        {
            return Task.FromResult((IServiceCaller)HomecareActivitiesOverviewRepository.Instance
                .GetMyHomecareActivitiesOverviewDetailsForDateRange(_timeWindow));
        }

        protected override void RegisterConverter(IRegisterConverterData data)
        {
            base.RegisterConverter(data);
            data.RegisterAsyncConverter(HomecareActivitiesOverviewCollectionToGroupedCollectionAsync);
        }

        private async Task<IEnumerable<IGrouping<string, IObjectModel>>> HomecareActivitiesOverviewCollectionToGroupedCollectionAsync(object arg)
        {
            var activityOverviews = (IEnumerable<IHomecareActivitiesOverview>)arg;
            // The list is materialized so the mutation and transfer-order steps act on the same
            // instances that are later filtered and grouped.
            var availableAppointments = activityOverviews.SelectMany(o => o.Activities).ToList();

            await ApplyMutationsWhenPossibleAsync(availableAppointments);
            await CheckTransferOrdersForAppointmentsAsync(availableAppointments);

            // Sub-agenda names are reported from all appointments, before the window filter below
            // removes any.
            _subAgendaNames(availableAppointments.Select(app => app.SubAgendaName).Distinct());

            // Overlap test: an item is kept when it starts before the window ends and ends after
            // the window starts; appointments with a MinValue start are dropped.
            var homecareActivitiesWithStartTimes = availableAppointments
                .Where(a => a.StartDateTime != DateTime.MinValue && a.StartDateTime < _timeWindow.EndDateTime && _timeWindow.StartDateTime < a.EndDateTime)
                .Select(a => (a.StartDateTime, (IObjectModel) a));

            var nonClientActivitiesWithStartTimes = activityOverviews.SelectMany(o => o.NonClientActivities).Where(a => a.StartDateTime < _timeWindow.EndDateTime && _timeWindow.StartDateTime < a.EndDateTime)
                .SelectMany(a => a.Parts.Select(p => (a.StartDateTime, (IObjectModel) p)));

            // An item starting before the window is titled by the window start, so one that began
            // earlier but runs into the window lands under the window's first heading. Sorting
            // precedes GroupBy, which keeps keys in first-seen order, so headings come out
            // chronologically.
            return homecareActivitiesWithStartTimes.Union(nonClientActivitiesWithStartTimes)
                    .OrderBy(a => a.Item1)
                    .Select(a => (GetTitleFromDateTime(a.Item1 < _timeWindow.StartDateTime ? _timeWindow.StartDateTime : a.Item1), a.Item2))
                    .GroupBy(i => i.Item1, i => i.Item2);
        }

        private async Task ApplyMutationsWhenPossibleAsync(List<IHomecareAppointment> availableAppointments)
        {
            // The service is optional; when none is registered, appointments stay unmutated and
            // the field check is skipped.
            var applyMutationService = ServiceLocator.Default.GetOptionalService<IApplyMutationService>();
            if (applyMutationService == null)
                return;

            await applyMutationService.TryApplyMutationsToCollectionAsync("AGENDA_AFSPRAAK", availableAppointments,
                o => new HomecareAppointment(o));

            EnsureMutatedFieldsHaveValue(availableAppointments);
        }

        private static void EnsureMutatedFieldsHaveValue(List<IHomecareAppointment> availableAppointments)
        {
            foreach (var appointment in availableAppointments)
                (appointment as HomecareAppointment).EnsureFieldsHaveValue();
        }

        private async Task CheckTransferOrdersForAppointmentsAsync(List<IHomecareAppointment> availableAppointments)
        {
            // Checks run one at a time, each awaited before the next; the hard cast requires every
            // item to be a HomecareAppointment.
            foreach (var appointment in availableAppointments)
                await HomecareMyRouteHelper.CheckTranferOrdersForAppointmentAsync((HomecareAppointment) appointment);
        }

        /// <summary>
        /// Compares the date part with DateTime.Today. One day earlier gives the Yesterday
        /// resource, the same day gives Today, and one day later gives Tomorrow. Any other date
        /// throws NotSupportedException, so every grouped item must fall within those three days.
        /// </summary>
        private string GetTitleFromDateTime(DateTime date)
        {
            if (date.Date == DateTime.Today.AddDays(-1))
            {
                return ResourceService.GetResource("Agenda", "Yesterday");
            }
            else if(date.Date == DateTime.Today)
            {
                return ResourceService.GetResource("Agenda", "Today");
            }
            else if(date.Date == DateTime.Today.AddDays(1))
            {
                return ResourceService.GetResource("Agenda", "Tomorrow");
            }
            throw new NotSupportedException();
        }
    }
}
