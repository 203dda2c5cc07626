/*
 * Registers five view implementations with the view service, mapping each public view interface to
 * a lambda that builds the matching Xamarin.Forms view.
 */
using ZenreNor.Mobile.Modules.Billing.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Billing.Publics.Views;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Billing.Presentation.XF
{
    public class BillingPresentationModule : IPresentationModule
    {
        public void Register(IViewService viewService)
        {
            // Each lambda constructs a new instance every time it is invoked, so calls never share
            // a view object.
            viewService.RegisterView<IActOverviewView>(() => new ActOverviewView());
            viewService.RegisterView<IActEditView>(() => new ActEditView());
            viewService.RegisterView<IActAddView>(() => new ActAddView());
            viewService.RegisterView<ITemplateGroupsView>(() => new TemplateGroupsView());
            viewService.RegisterView<ITemplateItemsView>(() => new TemplateItemsView());
        }
    }
}
