using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.PresentationTemplates;
using ZenreNor.Mobile.Modules.PresentationTemplates.Presentation.XF.Services;

namespace ZenreNor.Mobile.Modules.PresentationTemplates.Presentation.XF {
    /// <summary>
	/// Presentation module for PresentationTemplate
	/// </summary>
    public class PresentationTemplatePresentationModule : IPresentationModule {
        #region IPresentationModule interface implementation

		/// <summary>
		/// Registers the view/viewmodel combinations using viewservice
		/// </summary>
		/// <param name="viewService">The viewservice to register the view/viewmodels on</param>
        void IPresentationModule.Register(IViewService viewService) {
            // The factory runs only when the locator invokes it, so the resource scan in the
            // service constructor is deferred until then.
            ServiceLocator.Default.RegisterService<IPresentationTemplateService>(() => {
                    return new StaticPresentationTemplateService();
                }
            );
        }

        #endregion
    }
}
