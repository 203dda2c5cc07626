/*
 * Wraps the service caller that fetches one homecare day's appointment slots, so the download
 * batch can iterate a sequence of them. The caller is stored without a null check.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Helpers
{
    public class HomecareDayWithAppointmentServiceCaller
    {
        public HomecareDayWithAppointmentServiceCaller(IServiceCaller<IEnumerable<IAppointmentSlot>> serviceCaller)
        {
            ServiceCaller = serviceCaller;
        }

        public IServiceCaller<IEnumerable<IAppointmentSlot>> ServiceCaller { get; }
    }
}
