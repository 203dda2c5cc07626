/*
 * Base class for platform biometric services. Subclasses provide authentication, the biometric
 * type and the device status. The base class stores the user's on/off choice in per-user secure
 * storage under a fixed key, and reads it back.
 */
using System;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Services
{
    internal abstract class BiometricService : IBiometricService
    {
        private const string BiometricsActivatedKey = "BiometricsActiveStorageKey";

        private ISecureStorageService SecureStorageService
        {
            get { return ServiceLocator.Default.GetOptionalService<ISecureStorageService>(); }
        }

        public abstract Task<bool> AuthenticateAsync();

        protected IResourceService ResourceService
        {
            get { return ServiceLocator.Default.GetService<IResourceService>(); }
        }

        public abstract BiometricType GetBiometricType();

        public async Task SetBiometricActivationStatusAsync(bool active)
        {
            var environment = ServiceLocator.Default.GetService<IEnrollmentService>().SelectedEnvironment;
            // ConfigureAwait(false) lets the continuation run off the caller's context.
            await SecureStorageService.SaveItemAsync(BiometricsActivatedKey, new BiometricsState(active),
                StorageScope.CreateForUser())
                .ConfigureAwait(false);
        }

        public abstract Task<BiometricStatus> GetBiometricStatusAsync();

        public async Task<bool> IsBiometricAuthenticationActivatedAsync()
        {
            try
            {
                // Any exception during the read reports biometrics as not activated. That includes
                // a NullReferenceException when the storage returns no entry.
                return (await SecureStorageService.GetItemAsync<BiometricsState>(
                            BiometricsActivatedKey,
                            StorageScope.CreateForUser()))
                    .Value;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
