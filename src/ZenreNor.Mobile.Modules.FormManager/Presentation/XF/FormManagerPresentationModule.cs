using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.FormManager.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.FormManager.Publics.Views;

namespace ZenreNor.Mobile.Modules.FormManager.Presentation.XF
{
    /// <summary>
    /// The presentation module used to register the Xamarin Forms views of the FormManager module with their platform contracts.
    /// </summary>
    public class FormManagerPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Registers the views of this module with the view service.
        /// </summary>
        /// <param name="viewService">The view service to register the views with.</param>
        public void Register(IViewService viewService)
        {
            // The viewer serves both the plain and the patient-focused composite form view models.
            viewService.RegisterView<ICompositeFormViewerView>(() => new CompositeFormViewerView());

            viewService.RegisterView<IInformationView>(() => new InformationView());
        }
    }
}
