using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Authentication.Publics.Views;
using ZenreNor.Mobile.Modules.Authentication.ViewModels;

namespace ZenreNor.Mobile.Modules.Authentication.Controllers
{
    /// <summary>
    /// The sign-in screens that the authentication methods show.
    /// </summary>
    internal partial class AuthenticationController
    {
        /// <summary>
        /// The introduction screen, shown while no enrollment is stored.
        /// </summary>
        private IViewViewModelPair GetIntroductionViewModelPair()
        {
            return new ViewViewModelPair(() => ViewService.GetView<IIntroductionView>(), () => new IntroductionViewModel());
        }

        /// <summary>
        /// The sign-in screen for Azure enrollments.
        /// </summary>
        private IViewViewModelPair GetAzureViewViewModelPair()
        {
            return new ViewViewModelPair(() => ViewService.GetView<IHiXAuthenticationView>(), () => new AzureAuthenticationViewModel());
        }

        /// <summary>
        /// The user name and password sign-in screen.
        /// </summary>
        private IViewViewModelPair GetLogOnViewModelPair()
        {
            return new ViewViewModelPair(() => ViewService.GetView<IHiXAuthenticationView>(), () => new HiXAuthenticationViewModel());
        }

        /// <summary>
        /// The screen that registers a pincode.
        /// </summary>
        public ViewResult GetPinRegisterViewViewModelPair()
        {
            return new ViewResult<IPinRegisterView>(() => new PinAuthenticationRegisterViewModel());
        }

        /// <summary>
        /// The screen that resumes a session with the pincode.
        /// </summary>
        public ViewResult GetPinResumeViewViewModelPair()
        {
            return new ViewResult<IPinResumeView>(() => new PinAuthenticationResumeViewModel());
        }
    }
}
