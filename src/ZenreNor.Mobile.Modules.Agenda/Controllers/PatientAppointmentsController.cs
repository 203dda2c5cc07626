using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using ZenreNor.Mobile.Modules.Agenda.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Controllers
{
    /// <summary>
    /// Logicclass Id for 'AGENDA_AGENDA' is the same as 'Agenda'
    /// </summary>
    [LogicClassId(ClassIds.Agenda)]
    public class PatientAppointmentsController : ActionController
    {
        /// <summary>
        /// Creates a view displaying the appointments of the current patient, by default the upcoming appointments.
        /// </summary>
        /// <returns>
        /// A view result that represents a patient appointments tab view, 
        /// a view showing the appointments of the current patient, by default the upcoming appointments.
        /// </returns>
        [ActionText("Agenda/PatientAppointments_Title")]
        [ActionImage("{67FDE9C8-0240-41E5-8735-6F35058AEAE5}")]
        public ViewResult PatientAppointmentsTabView()
        {
            // This tab view is the entry point shown with the appointments title and icon; the
            // upcoming, past and waiting-list tabs are separate actions.
            return new ViewResult<IPatientAppointmentsTabView>(() => new PatientAppointmentsTabViewModel());
        }

        /// <summary>
        /// Creates a view displaying the upcoming appointments of the current patient.
        /// </summary>
        /// <param name="agendaIds">
        /// The collection of agenda ids to get the appointments for.
        /// The data associated with these ids should be retrieved from <see cref="AgendaBE.IAgendaService"/>.
        /// If this value is omitted, the user will be shown a selection view to select the agendas to get appointments for.
        /// If null is given, the user will be shown an overview of the appointments for all available agendas.
        /// </param>
        /// <returns>
        /// A view result that represents a patient appointments tab content view,
        /// a view showing the upcoming appointments of the current patient
        /// </returns>
        public ViewResult UpcomingPatientAppointmentsTabView([AllowNull] HiXCollectionReference agendaIds)
        {
            // agendaIds is passed straight through, so omitted and null stay distinct for the view
            // model, which shows a selection view or all agendas respectively.
            return new ViewResult<IPatientAppointmentsTabContentView>(() => new UpcomingPatientAppointmentsTabViewModel(agendaIds));
        }

        /// <summary>
        /// Creates a view displaying the past appointments of the current patient.
        /// </summary>
        /// <param name="agendaIds">
        /// The collection of agenda ids to get the appointments for.
        /// The data associated with these ids should be retrieved from <see cref="AgendaBE.IAgendaService"/>.
        /// If this value is omitted, the user will be shown a selection view to select the agendas to get appointments for.
        /// If null is given, the user will be shown an overview of the appointments for all available agendas.
        /// </param>
        /// <returns>
        /// A view result that represents a patient appointments tab content view,
        /// a view showing the past appointments of the current patient
        /// </returns>
        public ViewResult PastPatientAppointmentsTabView([AllowNull] HiXCollectionReference agendaIds)
        {
            // Same agendaIds handling as the upcoming tab: null and omitted lead to different
            // views, so callers must not replace one with the other.
            return new ViewResult<IPatientAppointmentsTabContentView>(() => new PastPatientAppointmentsTabViewModel(agendaIds));
        }

        /// <summary>
        /// Creates a view displaying the details of a waiting list appointment.
        /// </summary>
        /// <param name="waitingListAppointment">The waiting list appointment to show the details of.</param>
        /// <returns>
        /// A view result that represents a WaitingListPatientAppointmentDetails view.
        /// </returns>
        public ViewResult WaitingListPatientAppointmentTabDetailsView(IWaitingListAppointment waitingListAppointment)
        {
            // Only the given waiting list appointment is used; no agenda or patient lookup happens
            // in the controller.
            return new ViewResult<IWaitingListPatientAppointmentDetailsView>(() => new WaitingListPatientAppointmentDetailsViewModel(waitingListAppointment));
        }

        /// <summary>
        /// Requests the application to show the details of waiting list appointment.
        /// </summary>
        /// <param name="waitingListAppointment">The waiting list appointment to show the details of.</param>
        /// <returns>
        /// A view result that will show a detailed view of the waiting list appointment.
        /// </returns>
        public ShowViewResult ShowWaitingListPatientAppointmentTabDetailsView(IWaitingListAppointment waitingListAppointment)
        {
            // The route is built from the controller Name, so it must match the
            // WaitingListPatientAppointmentTabDetailsView action name exactly.
            return new ShowViewResult($"{Name}/WaitingListPatientAppointmentTabDetailsView", waitingListAppointment)
            {
                Mode = ShowViewMode.ModalNavigation,
            };
        }

        /// <summary>
        /// Creates a view displaying the waiting list appointments of the current patient.
        /// </summary>
        /// <param name="agendaIds">
        /// The collection of agenda ids to get the appointments for.
        /// The data associated with these ids should be retrieved from <see cref="AgendaBE.IAgendaService"/>.
        /// If this value is omitted, the user will be shown a selection view to select the agendas to get appointments for.
        /// If null is given, the user will be shown an overview of the appointments for all available agendas.
        /// </param>
        /// <returns>
        /// A view result that represents a patient appointments tab content view,
        /// a view showing the waiting list appointments of the current patient
        /// </returns>
        public ViewResult WaitingListPatientAppointmentsTabView([AllowNull] HiXCollectionReference agendaIds)
        {
            // Waiting-list appointments follow the same agendaIds rule as the upcoming and past
            // tabs.
            return new ViewResult<IPatientAppointmentsTabContentView>(() => new WaitingListPatientAppointmentsTabViewModel(agendaIds));
        }

        /// <summary>
        /// Creates a view displaying the ticket version of the appointments of the current patient, by default the upcoming appointments.
        /// </summary>
        /// <returns>
        /// A view result that represents a ticket version of patient appointments tab view,
        /// a view showing the appointments of the current patient, by default the upcoming appointments.
        /// </returns>
        [OverviewType(OverviewType.Numeric)]
        [ActionText("Agenda/PatientAppointments_Title")]
        [ActionImage("{67FDE9C8-0240-41E5-8735-6F35058AEAE5}")]
        public ViewResult PatientAppointmentsTicketTabView()
        {
            // Marked with a numeric overview type, unlike the plain tab view, while sharing its
            // title and icon.
            return new ViewResult<IPatientAppointmentsTicketTabView>(() => new PatientAppointmentsTicketTabViewModel());
        }

        /// <summary>
        /// Creates a view displaying the upcoming appointments in ticket format of the current patient.
        /// </summary>
        /// <returns>
        /// A view result that represents a ticket version of patient appointments tab content view,
        /// a view showing the upcoming appointments of the current patient
        /// </returns>
        public ViewResult UpcomingPatientAppointmentsTicketTabView()
        {
            // The ticket tabs take no agenda ids, so there is no agenda selection step for them.
            return new ViewResult<IPatientAppointmentsTicketTabContentView>(() => new UpcomingPatientAppointmentsTicketTabViewModel());
        }

        /// <summary>
        /// Creates a view displaying the past appointments in ticket format of the current patient.
        /// </summary>
        /// <returns>
        /// A view result that represents a ticket version of patient appointments tab content view,
        /// a view showing the past appointments of the current patient
        /// </returns>
        public ViewResult PastPatientAppointmentsTicketTabView()
        {
            // Like the upcoming ticket tab, this one has no parameters, and the view model decides
            // what to load.
            return new ViewResult<IPatientAppointmentsTicketTabContentView>(() => new PastPatientAppointmentsTicketTabViewModel());
        }

        /// <summary>
        /// Creates a view displaying the details of given patient appointment.
        /// </summary>
        /// <param name="appointment">the appointment to show the details of.</param>
        /// <returns>
        /// A view result that represents a PatientAppointmentTicketDetails view.
        /// </returns>
        public ViewResult PatientAppointmentTicketDetails(IPatientAppointmentTicket appointment)
        {
            return new ViewResult<IPatientAppointmentTicketDetailsView>(() => new PatientAppointmentTicketDetailsViewModel(appointment));
        }

        /// <summary>
        /// Requests the application to show the details of patient appointment.
        /// </summary>
        /// <param name="appointment">the appointment to show the details of.</param>
        /// <returns>
        /// A view result that will show a detailed view of the appointment.
        /// </returns>
        public ShowViewResult ShowPatientAppointmentTicketDetailsView(IPatientAppointmentTicket appointment)
        {
            // CreateUri needs the exact action name PatientAppointmentTicketDetails, which has no
            // "View" suffix unlike most other actions here.
            return new ShowViewResult(CreateUri("PatientAppointmentTicketDetails"), appointment)
            {
                Mode = ShowViewMode.ModalNavigation,
            };
        }

        /// <summary>
        /// Creates a view displaying the details of given patient appointment.
        /// </summary>
        /// <param name="appointment">the appointment to show the details of.</param>
        /// <returns>
        /// A view result that represents a PatientAppointmentTicketQrCodeDetails view.
        /// </returns>
        public ViewResult PatientAppointmentTicketQrCodeDetails(IPatientAppointmentTicket appointment)
        {
            // The same ticket type feeds both the details view and the QR code view, so one
            // appointment object serves both screens.
            return new ViewResult<IPatientAppointmentTicketQrCodeDetailsView>(() => new PatientAppointmentTicketQrCodeDetailsViewModel(appointment));
        }

        /// <summary>
        /// Requests the application to show the details of patient appointment.
        /// </summary>
        /// <param name="appointment">the appointment to show the details of.</param>
        /// <returns>
        /// A view result that will show a detailed view of the appointment.
        /// </returns>
        public ShowViewResult ShowPatientAppointmentTicketQrCodeDetailsView(IPatientAppointmentTicket appointment)
        {
            // Opens modally; the action name PatientAppointmentTicketQrCodeDetails again has no
            // "View" suffix and must match exactly.
            return new ShowViewResult(CreateUri("PatientAppointmentTicketQrCodeDetails"), appointment)
            {
                Mode = ShowViewMode.ModalNavigation,
            };
        }
    }
}
