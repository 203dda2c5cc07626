using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Authentication.ViewModels
{
    /// <summary>
    /// Switches signing in with biometrics on or off; the screen's result is the state it leaves.
    /// </summary>
    internal sealed class BiometricOptionViewModel : ViewModel
    {
        private bool _isBiometricAuthenticationActivated;

        private IBiometricService BiometricService => ServiceLocator.Default.GetService<IBiometricService>();

        /// <summary>
        /// Whether signing in with biometrics is on; each change is stored at once.
        /// </summary>
        public bool IsBiometricAuthenticationActivated
        {
            get => _isBiometricAuthenticationActivated;
            set => SetProperty(ref _isBiometricAuthenticationActivated, value, activated => BiometricService.SetBiometricActivationStatusAsync(activated));
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            _isBiometricAuthenticationActivated = await BiometricService.IsBiometricAuthenticationActivatedAsync();
            RaisePropertyChanged(nameof(IsBiometricAuthenticationActivated));
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult() => IsBiometricAuthenticationActivated;

        /// <inheritdoc />
        protected override object DetermineDiscardResult() => IsBiometricAuthenticationActivated;
    }
}
