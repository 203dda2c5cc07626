/*
 * A More-list entry that shows which biometric method the device offers and whether biometric
 * sign-in is switched on. Title and Detail are bound to this object's own BiometricType and
 * BiometricAuthenticationActivationState, so the change notifications in their setters refresh the
 * entry. InitializeAsync reads the stored on/off state, and ExecuteAsync opens the options page
 * and takes its boolean answer. Both then go through UpdateBiometricAuthenticationActivationState,
 * which turns the flag into the On or Off text.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;
using BiometricKind = ZenreNor.Mobile.Core.BiometricType;

namespace ZenreNor.Mobile.Core.XF.Application
{
    internal sealed class BiometricsOption : ShellAction, IShellMoreOption
    {
        private string _biometricType;
        private string _biometricAuthenticationActivationState;

        public BiometricsOption() : base(a => { }, nameof(BiometricsOption))
        {
            string biometricTypeToString = ConvertBiometricTypeToString();
            // Upper-cases only the first character of the localized name, so "face ID" becomes
            // "Face ID". The resource must be non-empty, since indexing [0] on an empty string
            // throws.
            BiometricType = char.ToUpper(biometricTypeToString[0]) + biometricTypeToString.Substring(1);

            SetBinding(TitleProperty, new Binding(nameof(BiometricType), source: this));
            SetBinding(DetailProperty, new Binding(nameof(BiometricAuthenticationActivationState), source: this));
        }

        public string BiometricType
        {
            get => _biometricType;

            private set
            {
                _biometricType = value;
                OnPropertyChanged(nameof(BiometricType));
            }
        }

        public string BiometricAuthenticationActivationState
        {
            get => _biometricAuthenticationActivationState;

            private set
            {
                _biometricAuthenticationActivationState = value;
                OnPropertyChanged(nameof(BiometricAuthenticationActivationState));
            }
        }

        private IBiometricService BiometricsService =>
            ServiceLocator.Default.GetService<IBiometricService>();

        /// <summary>
        /// Holds the last value read from the service or returned by the options page; it only
        /// feeds the Detail text and is not written back to the service by this class.
        /// </summary>
        private bool IsBiometricAuthenticationActivated { get; set; }

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        protected override async Task ExecuteAsync()
        {
            // Clears the Detail text while the options page is open, until the page's answer
            // replaces it.
            BiometricAuthenticationActivationState = string.Empty;
            // The link carries this option's title, which the option view's page shows.
            var link = ActionLinkFactory.Create("Biometrics/ShowBiometricOptionView");
            link.Text = Title;
            IsBiometricAuthenticationActivated = await link.ExecuteAsync<bool>();
            UpdateBiometricAuthenticationActivationState();
        }

        protected override Task<T> ExecuteAsync<T>()
        {
            throw new NotSupportedException();
        }

        protected override async Task InitializeAsync()
        {
            // When the device reports biometrics as anything other than Available, activation is
            // forced off before it is read, so the entry then shows the Off text.
            if (await BiometricsService.GetBiometricStatusAsync() != BiometricStatus.Available)
            {
                await BiometricsService.SetBiometricActivationStatusAsync(false);
            }

            IsBiometricAuthenticationActivated = await BiometricsService.IsBiometricAuthenticationActivatedAsync();
            UpdateBiometricAuthenticationActivationState();
        }

        protected override Task<bool> IsAvailableAsync()
        {
            return Task.FromResult(true);
        }

        private void UpdateBiometricAuthenticationActivationState()
        {
            BiometricAuthenticationActivationState = IsBiometricAuthenticationActivated
                ? ResourceService.GetResource("Authentication", "BiometricsOn")
                : ResourceService.GetResource("Authentication", "BiometricsOff");
        }

        /// <summary>
        /// Any value without its own case falls back to the no-biometric resource text.
        /// </summary>
        private string ConvertBiometricTypeToString()
        {
            switch (BiometricsService.GetBiometricType())
            {
                case BiometricKind.FaceId:
                    return ResourceService.GetResource("Authentication/FaceId");
                case BiometricKind.TouchId:
                    return ResourceService.GetResource("Authentication/TouchId");
                case BiometricKind.Fingerprint:
                    return ResourceService.GetResource("Authentication/FingerprintRecognition");
                case BiometricKind.WindowsHello:
                    return ResourceService.GetResource("Authentication/WindowsHello");
                default:
                    return ResourceService.GetResource("Authentication/NoBiometricAuthentication");
            }
        }
    }
}
