/*
 * Registers the agenda module's views with an IViewService, pairing each view interface from the
 * Publics.Views namespace with a factory that builds its concrete view from the Views namespace.
 * Register is the module's only entry point. It creates no view itself: each registration passes a
 * parameterless lambda, and a view is constructed only when the service invokes that lambda.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF {
    /// <inheritdoc />
    public class AgendaPresentationModule : IPresentationModule {
        /// <inheritdoc />
        public void Register(IViewService viewService) {
            // Each lambda calls new every time it runs, so this code never hands out a shared
            // view. Whether instances are reused is up to the IViewService implementation.
            viewService.RegisterView<IAddHomecareNonClientActivityView>(() => new AddHomecareNonClientActivityView());
            viewService.RegisterView<IEditHomecareNonClientActivityView>(() => new EditHomecareNonClientActivityView());
            // Two separate contracts, one with a header and one without, map to separate classes.
            // Callers pick the variant through the interface they request.
            viewService.RegisterView<ISelectPatientByMyAppointmentView>(() => new SelectPatientByMyAppointmentView());
            viewService.RegisterView<ISelectPatientByMyAppointmentWithoutHeaderView>(() => new SelectPatientByMyAppointmentWithoutHeaderView());
            viewService.RegisterView<IHomecareAppointmentsView>(() => new HomecareAppointmentsView());
            viewService.RegisterView<IHomecareActivitiesOverviewDetailsView>(() => new HomecareActivitiesOverviewDetailsView());
            viewService.RegisterView<IHomecareActivityOverviewsView>(() => new HomecareActivityOverviewsView());
            viewService.RegisterView<IPastHomecareAppointmentsView>(() => new PastHomecareAppointmentsView());
            viewService.RegisterView<ISelectPhysicianByHomecareActivitiesOverviewView>(() => new SelectPhysicianByHomecareActivitiesOverviewView());
            viewService.RegisterView<IHomecareActivitiesView>(() => new HomecareActivitiesView());
            // The contract is registered as IAppointmentCancellationReasons, exactly as written,
            // so lookups must use that interface to get AppointmentCancellationReasonsView.
            viewService.RegisterView<IAppointmentCancellationReasons>(() => new AppointmentCancellationReasonsView());
            viewService.RegisterView<IHomecarePatientSelectionView>(() => new HomecarePatientSelectionView());
            viewService.RegisterView<IHomecarePatientActivityReadOnlyOverviewView>(() => new HomecarePatientActivityReadOnlyOverviewView());
            // The normal and restricted start pages are independent registrations. A caller gets
            // one or the other only through the interface it asks for.
            viewService.RegisterView<IHomecarePatientStartPageView>(() => new HomecarePatientStartPageView());
            viewService.RegisterView<IHomecarePatientRestrictedStartPageView>(() => new HomecarePatientRestrictedStartPageView());
            // The current and legacy group appointment views are registered separately, so
            // removing one line leaves the other resolvable.
            viewService.RegisterView<IGroupAppointmentsView>(() => new GroupAppointmentsView());
            viewService.RegisterView<ILegacyGroupAppointmentsView>(() => new LegacyGroupAppointmentsView());
            viewService.RegisterView<IHomecareIndirectTimeView>(() => new HomecareIndirectTimeView());
            viewService.RegisterView<IHomecareTakeOnAppointmentsFromRoutesSelectionView>(() => new HomecareTakeOnAppointmentsFromRoutesSelectionView());
            viewService.RegisterView<IAppointmentDetailsView>(() => new AppointmentDetailsView());
            viewService.RegisterView<IWaitingListPatientAppointmentDetailsView>(() => new WaitingListPatientAppointmentDetailsView());
            // The tab view and its content view are distinct contracts, and each is resolved and
            // constructed on its own.
            viewService.RegisterView<IPatientAppointmentsTabView>(() => new PatientAppointmentsTabView());
            viewService.RegisterView<IPatientAppointmentsTabContentView>(() => new PatientAppointmentsTabContentView());
            viewService.RegisterView<IMutateAppointmentView>(() => new MutateAppointmentView());
            viewService.RegisterView<ISelectTimeSlotView>(() => new SelectTimeSlotView());
            viewService.RegisterView<IMutationReasonView>(() => new MutationReasonView());
            viewService.RegisterView<IHomecarePatientArrivalAndDepartureTimeSelectionView>(() => new HomecarePatientArrivalAndDepartureTimeSelectionView());
            // The three authorize-appointment contracts each get their own factory, so each can be
            // requested independently.
            viewService.RegisterView<IAuthorizeAppointmentView>(() => new AuthorizeAppointmentView());
            viewService.RegisterView<IAuthorizeAppointmentPatientView>(() => new AuthorizeAppointmentPatientView());
            viewService.RegisterView<IAuthorizeAppointmentResourcesView>(() => new AuthorizeAppointmentResourcesView());
            // To add a view, add one line pairing its interface with a lambda that constructs the
            // view.
            viewService.RegisterView<IPatientAppointmentsTicketTabContentView>(() => new PatientAppointmentsTicketTabContentView());
            viewService.RegisterView<IPatientAppointmentsTicketTabView>(() => new PatientAppointmentsTicketTabView());
            viewService.RegisterView<IPatientAppointmentTicketDetailsView>(() => new PatientAppointmentTicketDetailsView());
            viewService.RegisterView<IPatientAppointmentTicketQrCodeDetailsView>(() => new PatientAppointmentTicketQrCodeDetailsView());
        }
    }
}
