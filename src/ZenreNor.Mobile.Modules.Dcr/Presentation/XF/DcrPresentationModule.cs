using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dcr.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Dcr.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dcr.Presentation.XF
{
    /// <summary>
    /// The presentation module used to register the Xamarin Forms views of the DCR module with their platform contracts.
    /// </summary>
    public class DcrPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Registers the views of this module with the view service.
        /// </summary>
        /// <param name="viewService">The view service to register the views with.</param>
        public void Register(IViewService viewService)
        {
            viewService.RegisterView<IIsolationIndicationOverviewView>(() => new IsolationIndicationOverviewView());

            viewService.RegisterView<IDcrRegistrationOverviewView>(() => new DcrRegistrationOverviewView());

            viewService.RegisterView<IAttentionsView>(() => new AttentionsView());

            viewService.RegisterView<IMedicalHistoryView>(() => new MedicalHistoryView());

            // Adding and editing a registration share one view.
            viewService.RegisterView<IEditDcrRegistrationView>(() => new EditDcrRegistrationView());
        }
    }
}
