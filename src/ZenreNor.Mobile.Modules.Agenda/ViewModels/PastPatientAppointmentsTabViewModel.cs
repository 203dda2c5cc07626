/*
 * Supplies the past-appointments tab. Its title comes from the Agenda resource set, and its list
 * is loaded by one data provider built from the agenda reference held by the content base class.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.DataProviders;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public class PastPatientAppointmentsTabViewModel : PatientAppointmentsTabContentBaseViewModel<IAppointment>
    {
        public override string Title => ResourceService.GetResource("Agenda", "PatientAppointments_Past");
        public PastPatientAppointmentsTabViewModel(HiXCollectionReference agendaIds) : base(agendaIds){}

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // AgendaIds is read when this iterator is enumerated, not when the view model is
            // built.
            yield return new PastPatientAppointmentsDataProvider(AgendaIds);
        }
    }
}
