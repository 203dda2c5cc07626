/*
 * Registers a factory for each of three MDC view interfaces with the view service. Each lambda
 * builds a new concrete XAML view, so callers ask for views by interface only.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.MDC.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.MDC.Publics.Views;

namespace ZenreNor.Mobile.Modules.MDC.Presentation.XF
{
    public class MdcPresentationModule : IPresentationModule
    {
        public void Register(IViewService viewService)
        {
            // Passing a factory, not an instance, delays building each view until the service
            // calls it.
            viewService.RegisterView<IMdcPatientsInPlanningView>(() => new MdcPatientsInPlanningView());
            viewService.RegisterView<IMdcRegistrationsPerPatientView>(() => new MdcRegistrationsPerPatientView());
            viewService.RegisterView<IMdcRegistrationDetailView>(() => new MdcRegistrationDetailView());
        }
    }
}
