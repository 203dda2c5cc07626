/*
 * Combines biometric and PIN authentication. When biometrics are activated and the user is
 * registered, an overlay is shown, the biometric check runs first, and the inherited PIN flow is
 * the fallback. When biometrics are off, only the PIN flow runs. A flag marks the PIN fallback, so
 * an app-resume message that arrives during it is forwarded as a message of its own.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Authentication.Messages;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.Mobile.Core.Views;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Authentication
{
    internal sealed class BioPinAuthenticationMethod : PinAuthenticationMethod
    {
        #region Private stuff

        /// <summary>
        /// True only while the PIN fallback inside AuthenticateAsync is running; OnAppResuming
        /// reads it.
        /// </summary>
        private bool _isDoingPin;

        private IBiometricService BiometricService => ServiceLocator.Default.GetService<IBiometricService>();

        private IAuthenticationService AuthenticationService => ServiceLocator.Default.GetService<IAuthenticationService>();

        public BioPinAuthenticationMethod(Func<IViewViewModelPair> registerGenerator, Func<IViewViewModelPair> resumeGenerator, StorageScopeType storageScopeType) : base(registerGenerator, resumeGenerator, storageScopeType)
        {
            // Resume notifications go to OnAppResuming for as long as this instance is subscribed.
            ServiceLocator.Default.GetService<IMessagingService>().Subscribe<AppResumingMessage>(this, _ => OnAppResuming());
        }

        #endregion

        #region Method overrides

        public override async Task<bool> AuthenticateAsync()
        {
            try
            {
                if (!await BiometricService.IsBiometricAuthenticationActivatedAsync())
                {
                    return await base.AuthenticateAsync();
                }

                if (!await IsRegisteredAsync())
                {
                    return await PerformRegistration();
                }

                // When RequiresAuthentication is false, no prompt is shown and the call reports
                // success.
                if (RequiresAuthentication)
                {
                    var view = ServiceLocator.Default.GetService<IViewService>().GetView<IAuthenticationOverlayView>();
                    var viewModel = new AuthenticationOverlayViewModel();

                    var viewPair = new ViewViewModelPair(() => view, () => viewModel);

                    // If a session is already authenticated, the overlay is pushed modally on top;
                    // otherwise it replaces the root page.
                    if (AuthenticationService.IsAuthenticated)
                    {
                        await NavigationService.PushModalWithNavigationAsync(viewPair, isAnimated: false);
                    }
                    else if (!AuthenticationService.IsAuthenticated)
                    {
                        await NavigationService.SetRootPageWithNavigation(viewPair);
                    }

                    bool isAuthenticated = await BiometricService.AuthenticateAsync();

                    if (!isAuthenticated)
                    {
                        // The flag is set before the PIN prompt and cleared in finally, so a
                        // resume during the prompt is reported and an exception cannot leave the
                        // flag set.
                        _isDoingPin = true;
                        try
                        {
                            isAuthenticated = await base.AuthenticateAsync();
                        }
                        finally
                        {
                            _isDoingPin = false;
                        }

                        if (!isAuthenticated)
                        {
                            // A failed PIN closes the overlay and restarts the whole flow,
                            // including a new biometric attempt.
                            await viewModel.DiscardAndCloseAsync();
                            return await AuthenticateAsync();
                        }
                    }

                    await viewModel.DiscardAndCloseAsync();
                    return isAuthenticated;
                }

                return true;
            }
            finally
            {
                // The flag is reset after every attempt, whether it succeeded or not, so the next
                // call prompts again unless something clears the flag in between.
                RequiresAuthentication = true;
            }
        }

        #endregion

        #region Handling messages

        private void OnAppResuming()
        {
            if (_isDoingPin)
            {
                MessagingService.Send(new BioPinAuthenticationResumedMessage(), this);
            }
        }

        #endregion
    }
}
