/*
 * Gathers homecare appointment slots for a download batch. It runs a series of per-day service
 * callers in sequence and merges their results into one list. The callers come from a delegate
 * supplied at construction, so the set of days is produced fresh on every fetch.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.Helpers.HomeCareDownloads
{
    public class HomecareDownloadBatch : HomecareDownloadBatchBase
    {
        private readonly Func<Task<IEnumerable<HomecareDayWithAppointmentServiceCaller>>> _appointmentsGenerator;

        public HomecareDownloadBatch(Func<Task<IEnumerable<HomecareDayWithAppointmentServiceCaller>>> appointmentsGenerator)
        {
            // A null generator is rejected here, so the fetch never has to check it.
            _appointmentsGenerator = appointmentsGenerator ?? throw new ArgumentNullException(nameof(appointmentsGenerator));
        }

        protected override async Task<List<IAppointmentSlot>> GetHomecareAppointmentsAsync(ServiceCallContext generalContext)
        {
            var appointments = new List<IAppointmentSlot>();
            IEnumerable<HomecareDayWithAppointmentServiceCaller> appointmentGroups = await _appointmentsGenerator();
            foreach (HomecareDayWithAppointmentServiceCaller appointmentGroup in appointmentGroups)
            {
                // Each caller has the shared context applied through SetContext before it
                // executes. A null result becomes a null list and adds nothing.
                IList<IAppointmentSlot> response = (await SetContext(appointmentGroup.ServiceCaller, generalContext).ExecuteAsync()).Result?.ToList();
                // Status is checked after execution. The first failing day rethrows its last
                // error, so the batch returns nothing rather than a partial list.
                if (appointmentGroup.ServiceCaller.RetrievalStatus == DataRetrievalStatus.Error)
                {
                    throw appointmentGroup.ServiceCaller.LastKnownError;
                }
                if (response != null)
                {
                    appointments.AddRange(response);
                }
            }
            return appointments;
        }
    }
}
