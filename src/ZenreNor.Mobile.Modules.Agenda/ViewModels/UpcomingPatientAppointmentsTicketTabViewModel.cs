/*
 * Upcoming ticket tab: resolves its title from the Agenda resources and loads items through a
 * single upcoming ticket provider, which, unlike the appointment tab providers, takes no agenda
 * reference.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.DataProviders;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    internal class UpcomingPatientAppointmentsTicketTabViewModel : PatientAppointmentsTicketTabContentViewModel
    {
        public override string Title => ResourceService.GetResource("Agenda", "PatientAppointments_Upcoming_Title");
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return new UpcomingPatientAppointmentsTicketDataProvider();
        }
    }
}
