using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.Publics;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    /// <summary>
    /// Provides a base view model for the past and future appointments of a patient.
    /// </summary>
    public abstract class PatientAppointmentsTicketTabContentViewModel : PatientAppointmentsTabBaseViewModel<IPatientAppointmentTicket>
    {
        /// <summary>
        /// Gets or sets the QR Code icon provider.
        /// </summary>
        /// <value> The QR Code icon provider.</value>
        public IconProvider QrCodeIconProvider { get; set; }

        /// <summary>
        /// Gets the command that navigates to the QR code details of an appointment of a patient.
        /// </summary>
        /// <value> The command that navigates to the QR code details of an appointment of a patient.</value>
        /// <remarks>
        /// Once the command is executed, the appointment is passed through the parameter and the
        /// <see cref="PatientAppointmentsController.ShowPatientAppointmentTicketQrCodeDetailsView"/> action is called.
        /// </remarks>
        public Command NavigateToAppointmentQrCodeDetailsCommand { get; }

        #region CONSTRUCTORS

        /// <summary>
        /// Ticket tabs do not require user authentication, unlike the default.
        /// </summary>
        protected PatientAppointmentsTicketTabContentViewModel() : base()
        {
            IsUserAuthenticationRequired = false;

            // The parameter is cast with as, so a non-ticket argument reaches the navigation as
            // null.
            NavigateToAppointmentQrCodeDetailsCommand = new AsyncCommand(
                 async appointment => await NavigateToAppointmentQrCodeDetailsAsync(appointment as IPatientAppointmentTicket));
        }

        #endregion 

        #region METHODS

        /// <see cref="ZenreNor.Mobile.Core.Mvvm.ObjectViewModel{T}.InitializeDataAsync"/>
        protected override async Task InitializeDataAsync()
        {
            // The base data loads first. The icon provider is assigned afterwards, so bindings see
            // it only after loading.
            await base.InitializeDataAsync();
            // Initialize the QrCode IconProvider as this is needed in this view.
            QrCodeIconProvider =
                await IconProvider.CreateAsync("{EAFD85EB-6B0C-408C-8611-A09398DC5C79}");
        }

        /// <see cref="ZenreNor.Mobile.Modules.Agenda.ViewModels.PatientAppointmentsTabBaseViewModel{T}.NavigateDetailsPageAsync"/>
        protected override async Task NavigateDetailsPageAsync(object selectedAppointment)
        {
            // A selection that is not an IPatientAppointmentTicket is passed on as null.
            await ActionLink.ExecuteAsync(
                ActionUri.Create<PatientAppointmentsController>(
                    nameof(PatientAppointmentsController.ShowPatientAppointmentTicketDetailsView)), selectedAppointment as IPatientAppointmentTicket);
        }

        /// <summary>
        /// Navigates to the QR code details of an appointment of a patient.
        /// </summary>
        /// <param name="appointment">The appointment ticket of the patient.</param>
        /// <returns>A task that represents the asynchronous navigation operation.</returns>
        private async Task NavigateToAppointmentQrCodeDetailsAsync(IPatientAppointmentTicket appointment)
        {
            await ActionLink.ExecuteAsync(
                ActionUri.Create<PatientAppointmentsController>(
                    nameof(PatientAppointmentsController.ShowPatientAppointmentTicketQrCodeDetailsView)), appointment);
        }

        #endregion
    }
}
