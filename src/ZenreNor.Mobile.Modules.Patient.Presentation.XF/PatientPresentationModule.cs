using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Views;
using ZenreNor.Mobile.Core.XF.Presentation.Views;
using ZenreNor.Mobile.Modules.Patient.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Patient.Publics.Views;

namespace ZenreNor.Mobile.Modules.Patient.Presentation.XF
{
    /// <summary>
    /// The presentation module used to register the Xamarin Forms views with their platform contracts.
    /// </summary>
    public class PatientPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Registers the views of this module with the view service.
        /// </summary>
        /// <param name="viewService">The view service to register the views with.</param>
        public void Register(IViewService viewService)
        {
            // Each view is registered as a factory lambda, so a new view instance is built every
            // time the factory runs, not once when the module is registered.
            viewService.RegisterView<ISelectPatientByMruView>(() => new SelectPatientByMruView());

            viewService.RegisterView<IEmergencyProcedureView>(() => new EmergencyProcedureView());

            viewService.RegisterView<IPatientNavigationPageTitleView>(() => new PatientNavigationPageTitleView());

            viewService.RegisterView<IPatientScannerView>(() => new PatientScannerView());
        }
    }
}
