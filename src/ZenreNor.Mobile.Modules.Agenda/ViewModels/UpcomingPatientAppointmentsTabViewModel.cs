/*
 * Supplies the upcoming-appointments tab. Its title comes from the Agenda resources, and its list
 * is loaded by one provider built from the inherited agenda reference. Selection keeps the base
 * behaviour, which opens the appointment details view.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.DataProviders;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public class UpcomingPatientAppointmentsTabViewModel : PatientAppointmentsTabContentBaseViewModel<IAppointment>
    {
        public override string Title => ResourceService.GetResource("Agenda", "PatientAppointments_Future");
        public UpcomingPatientAppointmentsTabViewModel(HiXCollectionReference agendaIds) : base(agendaIds)
        {
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return new UpcomingPatientAppointmentsDataProvider(AgendaIds);
        }
    }
}
