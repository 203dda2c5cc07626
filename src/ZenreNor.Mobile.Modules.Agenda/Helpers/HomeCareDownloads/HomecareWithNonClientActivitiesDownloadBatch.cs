/*
 * Extends the homecare download batch to take homecare appointments from the overview-details call
 * for the date's time window, when that call reports itself available. Otherwise it falls back to
 * the base class's source. Its general service-caller step first queries two non-client activity
 * settings from NonClientActivitiesRepository and then runs the base step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;

namespace ZenreNor.Mobile.Modules.Agenda.Helpers.HomeCareDownloads
{
    public class HomecareWithNonClientActivitiesDownloadBatch : HomecareDownloadBatch
    {
        private readonly TimeWindow _timeWindow;

        public HomecareWithNonClientActivitiesDownloadBatch(DateTime date, Func<Task<IEnumerable<HomecareDayWithAppointmentServiceCaller>>> appointmentsGenerator) : base(appointmentsGenerator)
        {
            _timeWindow = new TimeWindow(date);
        }

        protected override async Task<List<IAppointmentSlot>> GetHomecareAppointmentsAsync(ServiceCallContext generalContext)
        {
            // The availability check and the fetch each build a fresh caller through the same
            // factory, bound to the same general context.
            if (await CheckIfHomecareAppointmentsFromHomecareActivitiesOverviewDetailsAvailableAsync(generalContext))
                return await GetHomecareAppointmentsFromHomecareActivitiesOverviewDetailsAsync(generalContext);
            return await base.GetHomecareAppointmentsAsync(generalContext);
        }

        protected override async Task ExecuteGeneralServiceCallers(ServiceCallContext generalContext)
        {
            // Both results are discarded; the calls are awaited in sequence before the base step
            // runs.
            await NonClientActivitiesRepository.Instance.IsAddNonClientActivityAvailableAsync();
            await NonClientActivitiesRepository.Instance.IsNonClientAcitivtyMutationEnabledAsync(generalContext);
            await base.ExecuteGeneralServiceCallers(generalContext);
        }

        private async Task<bool> CheckIfHomecareAppointmentsFromHomecareActivitiesOverviewDetailsAvailableAsync(ServiceCallContext generalContext)
        {
            return await GetHomecareAppointmentsFromHomecareActivitiesOverviewDetailsServiceCaller(generalContext).IsAvailableAsync();
        }

        private async Task<List<IAppointmentSlot>> GetHomecareAppointmentsFromHomecareActivitiesOverviewDetailsAsync(ServiceCallContext generalContext)
        {
            var serviceCaller = GetHomecareAppointmentsFromHomecareActivitiesOverviewDetailsServiceCaller(generalContext);
            var result = await serviceCaller.ExecuteAsync();
            // An Error status rethrows the caller's last known error, so the failure propagates
            // out of GetHomecareAppointmentsAsync instead of yielding an empty list.
            if (serviceCaller.RetrievalStatus == DataRetrievalStatus.Error)
                throw serviceCaller.LastKnownError;

            // Only client activities that overlap the window (start before its end, end after its
            // start) and implement IAppointmentSlot are kept; non-client activities are not
            // included.
            return result.Result
                .SelectMany(o => o.Activities)
                .Where(a => a.StartDateTime < _timeWindow.EndDateTime && _timeWindow.StartDateTime < a.EndDateTime)
                .OfType<IAppointmentSlot>()
                .ToList();
        }

        private IServiceCaller<IEnumerable<IHomecareActivitiesOverview>> GetHomecareAppointmentsFromHomecareActivitiesOverviewDetailsServiceCaller(ServiceCallContext generalContext)
        {
            var serviceCaller = HomecareActivitiesOverviewRepository.Instance.GetMyHomecareActivitiesOverviewDetailsForDateRange(_timeWindow);
            // SetContext binds the new caller to the batch's general context before it is queried
            // or executed.
            SetContext(serviceCaller, generalContext);
            return serviceCaller;
        }
    }
}
