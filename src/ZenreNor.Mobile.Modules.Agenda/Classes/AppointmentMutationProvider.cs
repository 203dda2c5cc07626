using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.Helpers;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;

namespace ZenreNor.Mobile.Modules.Agenda.Classes
{
    /// <summary>
    /// The edit and cancel actions of the appointment shown in the appointment details, each offered only when
    /// the server allows it for that appointment.
    /// </summary>
    public class AppointmentMutationProvider
    {
        private readonly Appointment _appointment;

        private AppointmentMutationProvider(Appointment appointment, bool canEdit, bool canCancel)
        {
            _appointment = appointment;
            CanEdit = canEdit;
            CanCancel = canCancel;
            EditCommand = new AsyncCommand(_ => EditAsync(), _ => CanEdit);
            CancelCommand = new AsyncCommand(_ => CancelAsync(), _ => CanCancel);
        }

        /// <summary>
        /// Whether the appointment may be edited.
        /// </summary>
        public bool CanEdit { get; }

        /// <summary>
        /// Whether the appointment may be cancelled.
        /// </summary>
        public bool CanCancel { get; }

        /// <summary>
        /// Opens the edit screen of the appointment.
        /// </summary>
        public ICommand EditCommand { get; }

        /// <summary>
        /// Cancels the appointment, with a cancel reason when its agenda asks for one, and closes the details.
        /// </summary>
        public ICommand CancelCommand { get; }

        /// <summary>
        /// Asks the server whether <paramref name="appointment"/> may be edited and cancelled. Only an agenda
        /// appointment (not a bare appointment slot) can be.
        /// </summary>
        public static async Task<AppointmentMutationProvider> CreateAsync(IAppointmentBase appointment)
        {
            var agendaAppointment = appointment as Appointment;
            if (agendaAppointment == null)
            {
                return new AppointmentMutationProvider(null, false, false);
            }

            var repository = AppointmentRepository.Instance;
            var canEdit = await IsAllowedAsync(repository.IsEditAppointmentAllowedServiceCaller(appointment));
            var canCancel = await IsAllowedAsync(repository.IsCancelAppointmentAllowedServiceCaller(appointment));

            return new AppointmentMutationProvider(agendaAppointment, canEdit, canCancel);
        }

        private static async Task<bool> IsAllowedAsync(IServiceCaller<bool> serviceCaller)
        {
            return await serviceCaller.IsAvailableAsync() && (await serviceCaller.ExecuteAsync()).Result;
        }

        private async Task EditAsync()
        {
            // The edit screen reports a saved change itself (UpdateAppointmentDetailsMessage).
            await ActionLink.ExecuteAsync<bool>(ActionUri.Create<AppointmentController>(nameof(AppointmentController.ShowEditAppointmentView)), _appointment);
        }

        private async Task CancelAsync()
        {
            ICancellationReason cancelReason = null;
            if (MutationReasonHelper.ShouldRegisterCancelReason(_appointment))
            {
                cancelReason = await MutationReasonHelper.SelectCancelReasonForAgenda(_appointment.Agenda);
                if (cancelReason == null)
                {
                    return;
                }
            }

            var cancelled = (await AppointmentRepository.Instance.CancelAppointmentServiceCaller(_appointment, cancelReason).ExecuteAsync()).Result;
            if (!cancelled)
            {
                await ServiceLocator.Default.GetService<INavigationService>().ShowToastAsync(
                    ServiceLocator.Default.GetService<IResourceService>().GetResource("Agenda", "CancelAppointment_CancelFailure"), true);
                return;
            }

            var messagingService = ServiceLocator.Default.GetService<IMessagingService>();
            messagingService.Send(new RefreshMyAppointmentsMessage(), this);
            messagingService.Send(new DiscardPageMessage(), this);
        }
    }
}
