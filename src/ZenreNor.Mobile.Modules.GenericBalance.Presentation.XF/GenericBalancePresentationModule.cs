/*
 * Maps the balance module's two public view interfaces to their Xamarin.Forms implementations, so
 * the view service can build either one when asked for that interface.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.GenericBalance.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.GenericBalance.Publics.Views;

namespace ZenreNor.Mobile.Modules.GenericBalance.Presentation.XF
{
    // ReSharper disable once UnusedMember.Global
    public class GenericBalancePresentationModule : IPresentationModule
    {
        public void Register(IViewService viewService)
        {
            // Each registration passes a factory rather than a ready instance, so no view is built
            // until the view service calls it.
            viewService.RegisterView<IBalanceView>(() => new BalanceView());
            viewService.RegisterView<IBalanceComponentView>(() => new BalanceComponentView());
        }
    }
}
