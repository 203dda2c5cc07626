/*
 * Maps each authentication view interface to a factory that builds its Xamarin.Forms
 * implementation, so code that asks the view service for an interface gets a concrete view without
 * referencing these classes.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Presentation.XF
{
    using Core.Extensibility;
    using Core.Services.Interface;
    using ZenreNor.Mobile.Modules.Authentication.Publics.Views;
    using ZenreNor.Mobile.Modules.Authentication.Presentation.XF.Views;

    public class AuthenticationPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Call once with the view service; each lambda creates a new view every time the service
        /// invokes it, rather than handing back one shared instance.
        /// </summary>
        public void Register(IViewService viewService)
        {
            viewService.RegisterView<ISelectContextFilterRoleView>(() => new SelectContextFilterRoleView());
            viewService.RegisterView<ISelectLogOnGroupView>(() => new SelectLogOnGroupView());
            viewService.RegisterView<IHiXAuthenticationView>(() => new HiXAuthenticationView());
            viewService.RegisterView<IPinRegisterView>(() => new PinRegisterView());
            viewService.RegisterView<IPinResumeView>(() => new PinResumeView());
            viewService.RegisterView<IIntroductionView>(() => new IntroductionView());
            viewService.RegisterView<IBiometricOptionView>(() => new BiometricOptionView());
            viewService.RegisterView<IHiXConnectionIssuesView>(() => new HiXConnectionIssuesView());
            viewService.RegisterView<ILoginIssuesView>(() => new LoginIssuesView());
        }
    }
}
