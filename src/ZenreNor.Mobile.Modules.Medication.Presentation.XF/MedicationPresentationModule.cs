/*
 * Binds each medication view interface to a factory that builds its concrete view, so other code
 * can ask the view service for a view by interface alone. The module's one method hands the
 * service a lambda per interface, and no view is built here; a view exists only once a registered
 * lambda is later called.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF
{
    /// <summary>
    /// Holds no state, so what Register does depends only on the service passed in.
    /// </summary>
    public class MedicationPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Each call adds the full set of interface-to-factory pairs to the given service. What a
        /// repeated call does depends on how that service treats a type it already has.
        /// </summary>
        public void Register(IViewService viewService)
        {
            // The lambda builds a new instance each time it runs, so callers never share a view
            // object through this factory.
            viewService.RegisterView<IPrescriptionView>(() => new PrescriptionView());
            viewService.RegisterView<IPrescriptionsView>(() => new PrescriptionsView());
            viewService.RegisterView<IPatientMedicationStopView>(() => new PatientMedicationStopView());
            viewService.RegisterView<IAdministrationsView>(() => new AdministrationsView());
            viewService.RegisterView<IAdministrationView>(() => new AdministrationView());
            viewService.RegisterView<IMoveAdministrationView>(() => new MoveAdministrationView());
            viewService.RegisterView<IAdministrationScanView>(() => new AdministrationScanView());
            // The interface and class names differ here: a request for the free input picker
            // yields an AdministrationNoteView.
            viewService.RegisterView<IFreeInputPickerView>(() => new AdministrationNoteView());
            viewService.RegisterView<IPrescriptionTemplatesView>(() => new PrescriptionTemplatesView());
            viewService.RegisterView<IPrescriptionConfirmView>(() => new PrescriptionConfirmView());
            viewService.RegisterView<INotSupportedView>(() => new NotSupportedView());
            viewService.RegisterView<IEditAdministrationDosageView>(() => new EditAdministrationDosageView());
            viewService.RegisterView<IPrescriptionsRegionView>(() => new PrescriptionsRegionView());
            viewService.RegisterView<IBarcodeScanView>(() => new BarcodeScanView());
            viewService.RegisterView<IAdministrationDoubleApprovalCodeView>(() => new AdministrationDoubleApprovalCodeView());
            viewService.RegisterView<IAdministrationApprovalView>(() => new AdministrationApprovalView());
            viewService.RegisterView<IAdministerActionView>(() => new AdministerActionView());
            viewService.RegisterView<IAdministerActionApprovalView>(() => new AdministerActionApprovalView());
            viewService.RegisterView<IAdministerActionDoubleApprovalCodeView>(() => new AdministerActionDoubleApprovalCodeView());
            // Each versioned interface, such as this one, is bound to its own class, so the
            // unversioned and V1 forms of a view stay separate registrations.
            viewService.RegisterView<IBarcodeScanViewV1>(() => new BarcodeScanViewV1());
            viewService.RegisterView<IAdministerActionViewV1>(() => new AdministerActionViewV1());
            viewService.RegisterView<IAdministrationsViewV1>(() => new AdministrationsViewV1());
            viewService.RegisterView<IWidgetActualPrescriptionsView>(() => new WidgetActualPrescriptionsView());
            viewService.RegisterView<IPrescriptionConfirmViewV1>(() => new PrescriptionConfirmViewV1());
            viewService.RegisterView<IPrescriptionViewV1>(() => new PrescriptionViewV1());
            viewService.RegisterView<IPrescriptionsViewV1>(() => new PrescriptionsViewV1());
            viewService.RegisterView<IPrescriptionsRegionViewV1>(() => new PrescriptionsRegionViewV1());
            viewService.RegisterView<IAdministrationViewV1>(() => new AdministrationViewV1());
            viewService.RegisterView<IPrescriptionsViewV2>(() => new PrescriptionsViewV2());
            // A new view becomes available through this module only by adding a line like this
            // one.
            viewService.RegisterView<IPrescriptionEditView>(() => new PrescriptionEditView());
        }
    }
}
