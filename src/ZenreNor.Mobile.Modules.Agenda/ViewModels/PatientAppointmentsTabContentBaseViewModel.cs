/*
 * Adds agenda scoping to the tab base: it keeps the agenda reference, reloads data when refresh
 * messages arrive and, by default, opens the appointment details view on selection. Subscriptions
 * are made in InitializeDataAsync and removed in Dispose, both keyed on this instance.
 */
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public abstract class PatientAppointmentsTabContentBaseViewModel<T> : PatientAppointmentsTabBaseViewModel<T>
    {
        /// <summary>
        /// Public and mutable: each flipview refresh message replaces it, and subclasses read it
        /// when building data providers.
        /// </summary>
        public HiXCollectionReference AgendaIds;

        protected PatientAppointmentsTabContentBaseViewModel(HiXCollectionReference agendaIds)
        {
            AgendaIds = agendaIds;
        }
        protected override Task InitializeDataAsync()
        {
            MessagingService.Subscribe<RefreshFlipviewAppointmentsMessage>(this, RefreshAppointments);
            // This refresh keeps the current agenda reference and reloads without checking
            // IsInitialized.
            MessagingService.Subscribe<RefreshMyAppointmentsMessage>(this, async args => { await RetrieveDataAsync(); });
            return base.InitializeDataAsync();
        }
        private async void RefreshAppointments(object sender, RefreshFlipviewAppointmentsMessage message)
        {
            AgendaIds = message.AgendaIds;
            // Before initialization only the new reference is stored, and it is left for the
            // initial load rather than triggering a retrieval.
            if (IsInitialized)
            {
                await RetrieveDataAsync();
            }
        }

        protected override void Dispose()
        {
            base.Dispose();
            MessagingService.Unsubscribe<RefreshFlipviewAppointmentsMessage>(this);
            MessagingService.Unsubscribe<RefreshMyAppointmentsMessage>(this);
        }

        protected override async Task NavigateDetailsPageAsync(object selectedAppointment)
        {
            await ActionLink.ExecuteAsync(ActionUri.Create<AppointmentController>("ShowAppointmentDetailsView"), selectedAppointment);
        }
    }
}
