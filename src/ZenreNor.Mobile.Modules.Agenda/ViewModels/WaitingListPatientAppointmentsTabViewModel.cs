/*
 * Waiting-list tab: its title comes from the Agenda resources and its items from one waiting-list
 * provider built on the inherited agenda reference. It replaces the base selection handler, so a
 * chosen entry opens the waiting-list details view instead of the general appointment details.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.DataProviders;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public class WaitingListPatientAppointmentsTabViewModel : PatientAppointmentsTabContentBaseViewModel<IWaitingListAppointment>
    {
        public override string Title => ResourceService.GetResource("Agenda", "PatientAppointments_WaitingList");

        public WaitingListPatientAppointmentsTabViewModel(HiXCollectionReference agendaIds) : base(agendaIds)
        {
        }

        protected override async Task NavigateDetailsPageAsync(object selectedAppointment)
        {
            // The selected entry is handed to the controller action as its argument, unchanged.
            await ActionLink.ExecuteAsync(ActionUri.Create<PatientAppointmentsController>("ShowWaitingListPatientAppointmentTabDetailsView"), selectedAppointment);
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return new WaitingListPatientAppointmentsDataProvider(AgendaIds);
        }
    }
}
