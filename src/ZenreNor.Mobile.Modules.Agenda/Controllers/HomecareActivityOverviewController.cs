/*
 * Collects the homecare dashboard screens. Each action returns a ViewResult that pairs a view
 * interface with a view model created lazily in a lambda, and most actions have a Show method that
 * names the action and forwards the same arguments. Two actions carry OverviewType.Settings
 * together with an action text and image. The three start-page actions have no Show method here.
 * Only the route selection and the overview details are opened through typed ShowViewResult
 * values, and of these only the route selection is a popover.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using ZenreNor.Mobile.Modules.Agenda.ViewModels;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Agenda.Controllers
{
    /// <summary>
    /// Deze controller is verantwoordelijk voor het beheer van het thuszorg dashboard.
    /// </summary>
    [LogicClassId("AGENDA_HCACTOVERVIEW")]
    public class HomecareActivityOverviewController : ActionController
    {
        #region HomecareAppointmentsView

        /// <summary>
        /// Toon I.M.V.V. Agenda/HomecareActivityOverviewsView
        /// </summary>
        [OverviewType(OverviewType.Settings)]
        [ActionText("Agenda/HomecareActivitiesOverview_Title")]
        [ActionImage("{609B1249-DCBA-44EE-9109-2BAC26135B6A}")]
        public ViewResult HomecareActivityOverviewsView()
        {
            // Takes no input; the view model is built inside the lambda, so the ViewResult creates
            // it only when the factory runs.
            return new ViewResult<IHomecareActivityOverviewsView>(
                () => new HomecareActivityOverviewViewModel());
        }

        public ShowViewResult ShowHomecareActivityOverviewsView()
        {
            return new ShowViewResult($"{Name}/HomecareActivityOverviewsView");
        }
        #endregion

        #region PastHomecareAppointmentsView

        public ViewResult PastHomecareAppointmentsView(IHomecareActivitiesOverview homecareActivitiesOverview)
        {
            // The overview passed in is captured and given unchanged to
            // PastHomecareAppointmentsViewModel.
            return new ViewResult<IPastHomecareAppointmentsView>(
                () => new PastHomecareAppointmentsViewModel(homecareActivitiesOverview));
        }

        public ShowViewResult ShowPastHomecareAppointmentsView(IHomecareActivitiesOverview homecareActivitiesOverview)
        {
            // Forwards the overview as the only argument and opens in the default mode.
            return new ShowViewResult($"{Name}/PastHomecareAppointmentsView", homecareActivitiesOverview);
        }

        #endregion

        #region SelectPhysicianByHomecareActivitiesOverviewView

        [OverviewType(OverviewType.Settings)]
        [ActionText("Agenda/Routes_Title")]
        [ActionImage("{67FDE9C8-0240-41E5-8735-6F35058AEAE5}")]
        public ViewResult SelectPhysicianByHomecareActivitiesOverviewView()
        {
            // Uses the same ActionImage GUID as the agenda start action in AgendaController, but
            // with a different text and OverviewType.
            return new ViewResult<ISelectPhysicianByHomecareActivitiesOverviewView>(
                () => new SelectPhysicianByHomecareActivitiesOverviewViewModel());
        }

        public ShowViewResult ShowSelectPhysicianByHomecareActivitiesOverviewView()
        {
            return new ShowViewResult($"{Name}/SelectPhysicianByHomecareActivitiesOverviewView");
        }

        #endregion

        #region GetPatientStartPageView

        [ActionText("Agenda/StartPageTitel_Label")]
        [ActionImage("{B2E9284D-813F-4597-918A-4700D72918C7}")]
        public ViewResult GetPatientActionStartPageView(IAppointmentSlot appointment)
        {
            // Both start-page actions return IHomecarePatientStartPageView but build different
            // view models: this one from an appointment slot, the next one from patient info.
            return new ViewResult<IHomecarePatientStartPageView>(
                () => new HomecarePatientActionStartPageViewModel(appointment));
        }
        [ActionText("Agenda/StartPageTitel_Label")]
        [ActionImage("{B2E9284D-813F-4597-918A-4700D72918C7}")]
        public ViewResult GetPatientStartPageView(IPatientInfo patientInfo)
        {
            // Patient-based variant. Neither start page has a Show method in this controller.
            return new ViewResult<IHomecarePatientStartPageView>(
                () => new HomecarePatientStartPageViewModel(patientInfo));
        }

        #endregion

        #region GetPatientRestrictedStartPageView
        
        /// <summary>
        /// Toon I.M.V.V. Agenda/PatientRestrictedStartPageView
        /// </summary>
        /// <param name="appointment">Het HiX-object (reference) waarop de restricties uit gelezen kunnen worden</param>
        /// <param name="context">De ServiceCallContext voor het opdragen van de laadberichten. null waarde is toegestaan</param>
        public ViewResult GetPatientRestrictedStartPageView(IAppointmentSlot appointment, ServiceCallContext context)
        {
            // The slot and the context, which may be null, are both captured and passed to the
            // restricted view model.
            return new ViewResult<IHomecarePatientRestrictedStartPageView>(
                () => new HomecarePatientRestrictedStartPageViewModel(appointment, context));
        }
        #endregion

        #region HomecareTakeOnAppointmentsFromRoutesSelectionView
        
        public ViewResult HomecareTakeOnAppointmentsFromRoutesSelectionView(List<IHomecareAppointment> appointments)
        {
            // The view model receives the same List instance the caller passed in.
            return new ViewResult<IHomecareTakeOnAppointmentsFromRoutesSelectionView>(
                () => new HomecareTakeOnAppointmentsFromRoutesSelectionViewModel(appointments));
        }

        public ShowViewResult<List<IHomecareAppointment>> ShowSelectHomecareAppointmentsFromRoutesView(List<IHomecareAppointment> appointments)
        {
            // Named differently from its target action, whose exact name appears in the path. The
            // result is typed with the same List type it forwards, and the view opens as a
            // popover.
            return new ShowViewResult<List<IHomecareAppointment>>($"{Name}/HomecareTakeOnAppointmentsFromRoutesSelectionView", appointments)
            {
                Mode = ShowViewMode.Popover
            };
        }
        #endregion

        #region HomecareActivitiesOverviewDetailsView

        public ShowViewResult<VoidResult> ShowHomecareActivitiesOverviewDetailsView(IHomecareActivitiesOverview homecareActivitiesOverview, IAgenda agenda)
        {
            // Declared before its action. It is typed with VoidResult, built through CreateUri,
            // and passes overview and agenda in the action's parameter order.
            return new ShowViewResult<VoidResult>(CreateUri("HomecareActivitiesOverviewDetailsView"), homecareActivitiesOverview, agenda);
        }

        public ViewResult HomecareActivitiesOverviewDetailsView(IHomecareActivitiesOverview homecareActivitiesOverview, IAgenda agenda)
        {
            return new ViewResult<IHomecareActivitiesOverviewDetailsView>(
                () => new HomecareActivitiesOverviewDetailsViewModel(homecareActivitiesOverview, agenda));
        }

        #endregion
    }
}
