/*
 * Maps each appointment screen to a pair of actions. The view action returns a ViewResult that
 * binds a view interface to a factory for its view model. The Show method returns a ShowViewResult
 * that names that action and forwards the same arguments in the action's parameter order. Show
 * methods build their target either from the controller's Name or through CreateUri, and most of
 * them open as a popover. Only the group appointments action does async work, choosing between a
 * current and a legacy view model.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using ZenreNor.Mobile.Modules.Agenda.ViewModels;
using ZenreNor.Mobile.Modules.Agenda.Models;
using System.Collections.Generic;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Controllers
{
    /// <summary>
    /// De AppointmentController is verantwoordelijk voor het beheer van de afspraken in het thuszorg domein.
    /// </summary>
    [LogicClassId("AGENDA_AFSPRAAK")]
    public class AppointmentController : ActionController
    {
        #region HomecareAppointmentsView

        /// <summary>
        /// Toon I.M.V.V. Agenda/HomecareAppointmentsView
        /// </summary>
        [ActionText("Agenda/Appointments"), ActionImage("{6A489D9E-14DC-44BC-A0E5-94EBFA50CEBF}")]
        public ViewResult HomecareAppointmentsView()
        {
            // Takes no input; the view model is built inside the lambda, so each run of the
            // factory gives a fresh instance.
            return new ViewResult<IHomecareAppointmentsView>(
                () => new HomecareAppointmentsViewModel());
        }

        public ShowViewResult ShowHomecareAppointmentsView()
        {
            // Opens in the default mode, not as a popover, and passes no arguments, matching the
            // parameterless action above.
            return new ShowViewResult($"{Name}/HomecareAppointmentsView");
        }
        #endregion

        #region HomecareActivitiesView

        /// <summary>
        /// Toon I.M.V.V. Agenda/HomecareActivitiesView
        /// </summary>
        /// <param name="homecareActivitiesOverview">Het geselecteerde HomecareActivitiesOverview object</param>
        /// <param name="selectedAgenda">Het Agenda object voor het dossier</param>
        [Obsolete]
        public ViewResult HomecareActivitiesView(IHomecareActivitiesOverview homecareActivitiesOverview, IAgenda selectedAgenda)
        {
            // Both inputs are captured by the lambda and handed unchanged to the view model.
            // Obsolete carries no message here, so callers get a compiler warning, not an error.
            return new ViewResult<IHomecareActivitiesView>(
                () => new HomecareActivitiesViewModel(homecareActivitiesOverview, selectedAgenda));
        }

        [Obsolete]
        public ShowViewResult ShowHomecareActivitiesView(IHomecareActivitiesOverview homecareActivitiesOverview, IAgenda selectedAgenda)
        {
            // Arguments follow the order HomecareActivitiesView declares them in: overview first,
            // then agenda.
            return new ShowViewResult($"{Name}/HomecareActivitiesView", homecareActivitiesOverview, selectedAgenda);
        }

        #endregion
        #region AppointmentCancellationReasonsModal

        public ViewResult AppointmentCancellationReasonsModal()
        {
            // Modal for cancellation reasons; it takes no input.
            return new ViewResult<IAppointmentCancellationReasons>(
                () => new AppointmentCancellationReasonsViewModel());
        }

        public ShowViewResult<HiXObjectReference> ShowAppointmentCancellationReasonsModal()
        {
            // Typed as ShowViewResult<HiXObjectReference>. It is the only Show method in this
            // controller that sets PopModalOnCommit to false; the others leave that property at
            // its default.
            return new ShowViewResult<HiXObjectReference>($"{Name}/AppointmentCancellationReasonsModal")
            {
                PopModalOnCommit = false
            };
        }
        #endregion

        #region GroupAppointmentsView

        /// <summary>
        /// Toon I.M.V.V. Agenda/GroupAppointmentsView
        /// </summary>
        /// <param name="groupAppointment">Het geselecteerde IObjectModel met het type Agenda.Appointment van de ObjectCode DOSSIER.AgendaItem.Groep</param>
        public async Task<ViewResult> GroupAppointmentsView(IObjectModel groupAppointment)
        {
            // The availability check on IPlanObjectRepository is awaited before any view model
            // exists, so the view is chosen anew on each call of this action.
            var isPatientAppointmentsInGroupAsPlanObjectsServiceCallerAvailable = await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPlanObjectRepository>().IsGetPatientAppointmentsInGroupAsPlanObjectsServiceCallerAvailableAsync();

            // True selects the current group view; false falls through to the legacy view and view
            // model. Both receive the same groupAppointment.
            if (isPatientAppointmentsInGroupAsPlanObjectsServiceCallerAvailable)
            {
                return new ViewResult<IGroupAppointmentsView>(
                    () => new GroupAppointmentsViewModel(groupAppointment));
            }

            return new ViewResult<ILegacyGroupAppointmentsView>(
                () => new LegacyGroupAppointmentsViewModel(groupAppointment));
        }

        public ShowViewResult ShowGroupAppointmentsView(IObjectModel groupAppointment)
        {
            // Opens in the default mode, unlike the details, add and edit screens below, which use
            // a popover.
            return new ShowViewResult($"{Name}/GroupAppointmentsView", groupAppointment);
        }
        #endregion

        #region AppointmentDetailsView

        /// <summary>
        /// Toon I.M.V.V. Agenda/AppointmentDetailsView
        /// </summary>
        /// <param name="appointment">De geselecteerde IAppointmentBase</param>
        public ViewResult AppointmentDetailsView(IAppointmentBase appointment)
        {
            return new ViewResult<IAppointmentDetailsView>(
                () => new AppointmentDetailsViewModel(appointment));
        }

        public ShowViewResult ShowAppointmentDetailsView(IAppointmentBase appointment)
        {
            // Shows the details as a popover, with the appointment as the only forwarded argument.
            return new ShowViewResult($"{Name}/AppointmentDetailsView", appointment)
            {
                Mode = ShowViewMode.Popover
            };
        }

        #endregion

        #region AddAppointmentView

        [ActionText("Agenda/AddAppointment_Title")]
        [ActionImage("{2C4115C0-5465-4649-9FD8-EA8795ADFAAC}")]
        public ShowViewResult<bool> ShowAddAppointmentView()
        {
            // Typed as ShowViewResult<bool>, with the target built through CreateUri instead of
            // the Name-based strings used above. The action has no parameters, so no arguments
            // follow the URI.
            return new ShowViewResult<bool>(CreateUri("AddAppointmentView"))
            {
                Mode = ShowViewMode.Popover
            };
        }

        public ViewResult AddAppointmentView()
        {
            // Add and edit share IMutateAppointmentView and differ only in the view model.
            // AddAppointmentViewModel is created here without an appointment.
            return new ViewResult<IMutateAppointmentView>(
                () => new AddAppointmentViewModel());
        }

        #endregion

        #region EditAppointmentView

        public ViewResult EditAppointmentView(IEditableAppointment appointment)
        {
            // Same view as AddAppointmentView, but EditAppointmentViewModel receives the
            // appointment that is being changed.
            return new ViewResult<IMutateAppointmentView>(
                () => new EditAppointmentViewModel(appointment));
        }

        public ShowViewResult<bool> ShowEditAppointmentView(IEditableAppointment appointment)
        {
            return new ShowViewResult<bool>(
                CreateUri("EditAppointmentView"),
                appointment)
            {
                Mode = ShowViewMode.Popover
            };
        }

        #endregion

        #region SelectTimeSlotView

        /// <summary>
        /// appointmentCode and location carry [AllowNull], so null may reach
        /// SelectTimeSlotViewModel as is; subAgendas has no such mark.
        /// </summary>
        public ViewResult SelectTimeSlotView(IEnumerable<ISubAgenda> subAgendas, [AllowNull] IAppointmentCode appointmentCode, [AllowNull] ILocation location)
        {
            return new ViewResult<ISelectTimeSlotView>(
                () => new SelectTimeSlotViewModel(subAgendas, appointmentCode, location));
        }

        public ShowViewResult<TimeSlot> ShowSelectTimeSlotView(IEnumerable<ISubAgenda> subAgendas, [AllowNull] IAppointmentCode appointmentCode, [AllowNull] ILocation location)
        {
            // Typed with TimeSlot. Sub-agendas, code and location are forwarded in the action's
            // parameter order, and the two nullable ones are passed even when null.
            return new ShowViewResult<TimeSlot>(
                CreateUri("SelectTimeSlotView"),
                subAgendas,
                appointmentCode,
                location)
            {
                Mode = ShowViewMode.Popover
            };
        }

        #endregion

        #region AuthorizeAppointmentView

        public ViewResult AuthorizeAppointmentView(AppointmentSlot appointmentSlot)
        {
            return new ViewResult<IAuthorizeAppointmentView>(
                () => new AuthorizeAppointmentViewModel(appointmentSlot));
        }

        [ActionText("Agenda/AuthorizeAppointment_Title")]
        [ActionImage("{95795345-D0BA-4596-AB82-503EC67AA171}")]
        public ShowViewResult<object> ShowAuthorizeAppointmentView(AppointmentSlot appointmentSlot)
        {
            // Typed as ShowViewResult<object>. It shares its ActionText and ActionImage with
            // ShowAuthorizeAppointmentPatientView below.
            return new ShowViewResult<object>(
                CreateUri("AuthorizeAppointmentView"),
                appointmentSlot)
            {
                Mode = ShowViewMode.Popover
            };
        }

        public ViewResult AuthorizeAppointmentPatientView(AuthorizeAppointmentPatientHolder appointmentSlot)
        {
            // Takes an AuthorizeAppointmentPatientHolder, although the parameter is named
            // appointmentSlot, and passes it to the view model unchanged.
            return new ViewResult<IAuthorizeAppointmentPatientView>(
                () => new AuthorizeAppointmentPatientViewModel(appointmentSlot));
        }

        [ActionText("Agenda/AuthorizeAppointment_Title")]
        [ActionImage("{95795345-D0BA-4596-AB82-503EC67AA171}")]
        public ShowViewResult<AuthorizeAppointmentPatientHolder> ShowAuthorizeAppointmentPatientView(AuthorizeAppointmentPatientHolder appointmentSlot)
        {
            // Typed with the same holder type it forwards as its single argument, and opened as a
            // popover.
            return new ShowViewResult<AuthorizeAppointmentPatientHolder>(
                CreateUri("AuthorizeAppointmentPatientView"),
                appointmentSlot)
            {
                Mode = ShowViewMode.Popover
            };
        }

        public ViewResult AuthorizeAppointmentResourcesView(AuthorizeAppointmentResourceHolder appointmentResource)
        {
            // The resource holder is captured and given unchanged to
            // AuthorizeAppointmentResourcesViewModel.
            return new ViewResult<IAuthorizeAppointmentResourcesView>(
                () => new AuthorizeAppointmentResourcesViewModel(appointmentResource));
        }

        public ShowViewResult<AuthorizeAppointmentResourceHolder> ShowAuthorizeAppointmentResourcesView(AuthorizeAppointmentResourceHolder appointmentResource)
        {
            // Typed with the same AuthorizeAppointmentResourceHolder it forwards; unlike the two
            // authorize actions above, it has no ActionText or ActionImage.
            return new ShowViewResult<AuthorizeAppointmentResourceHolder>(
                CreateUri("AuthorizeAppointmentResourcesView"),
                appointmentResource)
            {
                Mode = ShowViewMode.Popover
            };
        }

        #endregion

        #region HomecarePatientArrrivalAndDepartureTimeSelectionView

        public ViewResult HomecarePatientArrrivalAndDepartureTimeSelectionView(TimeSpan arrivalTime, TimeSpan departureTime)
        {
            // The two TimeSpan values reach the view model in arrival, then departure order.
            return new ViewResult<IHomecarePatientArrivalAndDepartureTimeSelectionView>(
                () => new HomecarePatientArrivalAndDepartureTimeSelectionViewModel(arrivalTime, departureTime));
        }

        public ShowViewResult<ArrivalAndDepartureTimeSelection> ShowHomecareArrrivalAndDepartureTimeSelectionView(TimeSpan arrivalTime, TimeSpan departureTime)
        {
            // The string repeats the action name exactly, including its triple r, while this Show
            // method's own name leaves out Patient. The two TimeSpan values follow the action's
            // parameter order.
            return new ShowViewResult<ArrivalAndDepartureTimeSelection>(
                CreateUri("HomecarePatientArrrivalAndDepartureTimeSelectionView"),
                arrivalTime,
                departureTime)
            {
                Mode = ShowViewMode.Popover
            };
        }

        #endregion
    }
}
