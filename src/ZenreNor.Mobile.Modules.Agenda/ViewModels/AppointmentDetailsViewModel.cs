/*
 * Shows one appointment and keeps an AppointmentMutationProvider built for it. Initialization
 * creates the provider, then subscribes this instance to update and discard messages. An update
 * message swaps in the new appointment, rebuilds the provider, asks for a refresh of the user's
 * appointment list and then notifies bindings. Dispose removes both subscriptions.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels {
    internal class AppointmentDetailsViewModel : ObjectViewModel<IAppointmentBase> {
        private AppointmentMutationProvider _appointmentMutationProvider;

        /// <summary>
        /// This setter raises no change notification, so UpdateAppointmentDetails raises it by hand
        /// after the provider is rebuilt.
        /// </summary>
        public IAppointmentBase Appointment { get; set; }
        public AppointmentMutationProvider AppointmentMutationProvider {
            get => _appointmentMutationProvider;
            set {
                _appointmentMutationProvider = value;
                RaisePropertyChanged();
            }
        }

        public AppointmentDetailsViewModel(IAppointmentBase appointment) {
            Appointment = appointment;
        }

        protected override async Task InitializeDataAsync() {
            // The provider is in place before the subscriptions start and before the base
            // initialization runs.
            AppointmentMutationProvider = await AppointmentMutationProvider.CreateAsync(Appointment);

            MessagingService.Subscribe<UpdateAppointmentDetailsMessage>(this, UpdateAppointmentDetails);
            MessagingService.Subscribe<DiscardPageMessage>(this, async _ => await DiscardAndCloseAsync());
            
            await base.InitializeDataAsync();
        }

        private async void UpdateAppointmentDetails(object sender, UpdateAppointmentDetailsMessage message) {
            Appointment = message.Appointment;
            AppointmentMutationProvider = await AppointmentMutationProvider.CreateAsync(message.Appointment);
            
            MessagingService.Send(new RefreshMyAppointmentsMessage(), this);
            // Raised last, so bindings see the new appointment together with its new provider.
            RaisePropertyChanged(nameof(Appointment));
        }
        
        protected override void Dispose() {
            // Subscriptions are keyed on this instance, so passing this removes exactly the ones
            // added during initialization.
            MessagingService.Unsubscribe<UpdateAppointmentDetailsMessage>(this);
            MessagingService.Unsubscribe<DiscardPageMessage>(this);
            
            base.Dispose();
        }
    }
}
