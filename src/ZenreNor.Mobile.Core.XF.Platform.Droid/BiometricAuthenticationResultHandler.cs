/*
 * Turns biometric prompt callbacks into one Task<bool>. Success completes it with true. An
 * authentication error or a click on the prompt's negative button completes it with false.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Hardware.Biometrics;
using Java.Lang;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    internal class BiometricAuthenticationResulthandler : BiometricPrompt.AuthenticationCallback, IDialogInterfaceOnClickListener
    {
        private readonly TaskCompletionSource<bool> _taskCompletionSource = new TaskCompletionSource<bool>();

        public Task<bool> Result => _taskCompletionSource.Task;

        public override void OnAuthenticationSucceeded(BiometricPrompt.AuthenticationResult result)
        {
            base.OnAuthenticationSucceeded(result);
            SetResult(true);
        }

        public override void OnAuthenticationError(BiometricErrorCode errorCode, ICharSequence errString)
        {
            base.OnAuthenticationError(errorCode, errString);
            SetResult(false);
        }

        public void OnClick(IDialogInterface dialog, int which)
        {    
            SetResult(false);
        }

        private void SetResult(bool result)
        {
            // Only the first outcome counts. SetResult on a completed source would throw
            // InvalidOperationException, so, for example, a success arriving after a false result
            // is dropped.
            if (!_taskCompletionSource.Task.IsCanceled && !_taskCompletionSource.Task.IsCompleted &&
                !_taskCompletionSource.Task.IsFaulted)
            {
                _taskCompletionSource.SetResult(result);
            }
        }
    }
}
