/*
 * Android biometric support that reports fingerprint as the type. Availability is derived from the
 * OS version, fingerprint hardware, a secure lock screen and enrolled fingerprints.
 * AuthenticateAsync shows the platform BiometricPrompt with localized texts and awaits the result
 * handler, which completes on success, error or the negative button.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Hardware.Biometrics;
using Android.OS;
using AndroidX.Core.Hardware.Fingerprint;
using ZenreNor.Mobile.Core.Services;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    internal sealed class BiometricService : ZenreNor.Mobile.Core.Services.BiometricService
    {
        public override BiometricType GetBiometricType()
        {
            return BiometricType.Fingerprint;
        }

        public override Task<BiometricStatus> GetBiometricStatusAsync()
        {
            var context = Android.App.Application.Context;

            var fingerprintManagerCompat = FingerprintManagerCompat.From(context);

            // Below API 28, where BiometricPrompt appeared, the OS result is returned before any
            // hardware check.
            if ((int)Build.VERSION.SdkInt < 28)
            {
                return Task.FromResult(BiometricStatus.UnsupportedOsVersion);
            }
            
            var keyguardManager = (Android.App.KeyguardManager)context.GetSystemService(Context.KeyguardService);
            var status = BiometricStatus.Unknown;
            // Checks run in order and the first failure wins: with hardware present and a secure
            // lock screen but no fingerprints, the status is NotEnrolled.
            if (fingerprintManagerCompat.IsHardwareDetected == false)
            {
                status = BiometricStatus.Unsupported;
            }
            else if (keyguardManager.IsKeyguardSecure == false)
            {
                status = BiometricStatus.ScreenLockUnsupported;
            }
            else if (fingerprintManagerCompat.HasEnrolledFingerprints == false)
            {
                status = BiometricStatus.NotEnrolled;
            }
            else
            {
                status = BiometricStatus.Available;
            }

            return Task.FromResult(status);
        }

        public override async Task<bool> AuthenticateAsync()
        {
            var context = Android.App.Application.Context;

            var resultHandler = new BiometricAuthenticationResulthandler();
            var cancellationSignal = new CancellationSignal();
            
            var builder = new BiometricPrompt.Builder(context)
                .SetTitle(ResourceService.GetResource("Authentication", "androidBiometricPromptTitle"))!
                .SetDescription(ResourceService.GetResource("Authentication", "androidBiometricPromptDescription"))!
                .SetNegativeButton(ResourceService.GetResource("Authentication", "androidBiometricPromptNegativeButton"), context.MainExecutor, resultHandler)!
                .Build();
            // Callbacks run on the main executor, and the same handler receives both the
            // authentication result and the button click.
            builder.Authenticate(cancellationSignal, context.MainExecutor, resultHandler);

            return await resultHandler.Result;
        }
    }
}
