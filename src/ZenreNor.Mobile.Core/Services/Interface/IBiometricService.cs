using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Activation is tracked separately from what the device supports. GetBiometricType reports the
    /// type the device offers, while the activation methods record whether biometric authentication
    /// is turned on. A device may support biometrics that are not activated.
    /// </summary>
    public interface IBiometricService
    {
        /// <summary>
        /// Sets whether or not biometric authentication is activated.
        /// </summary>
        /// <param name="active">True if biometric authenticated service should be activated, false otherwise.</param>
        Task SetBiometricActivationStatusAsync(bool active);

        /// <summary>
        /// Indicates if biometric authentication is activated.
        /// </summary>
        /// <returns>True if biometric authentication is activated, false otherwise.</returns>
        Task<bool> IsBiometricAuthenticationActivatedAsync();

        /// <summary>
        /// Starts the process of authenticating with the fingerprint or faceID.
        /// </summary>
        /// <returns>True if the user successfully authenticates, false otherwise.</returns>
        Task<bool> AuthenticateAsync();

        /// <summary>
        /// Provides the biometric type that is made available on the specific device running the mobile Careconnect app.
        /// </summary>
        /// <returns>BiometricType representing the biometric type that is available on the device.</returns>
        BiometricType GetBiometricType();

        /// <summary>
        /// Unlike GetBiometricType, the status is read asynchronously.
        /// </summary>
        Task<BiometricStatus> GetBiometricStatusAsync();
    }
}
