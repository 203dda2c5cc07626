/*
 * Registers the module's Xamarin.Forms views with the view service, binding each public view
 * interface to a factory lambda that creates a new view each time it is invoked.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.WhatsNew.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Views;

namespace ZenreNor.Mobile.Modules.WhatsNew.Presentation.XF
{
    public class WhatsNewPresentationModule : IPresentationModule
    {
        public void Register(IViewService viewService)
        {
            viewService.RegisterView<IWhatsNewView>(() => new WhatsNewView());
            viewService.RegisterView<IWhatsNewAttachmentView>(() => new WhatsNewAttachmentView());
        }
    }
}
