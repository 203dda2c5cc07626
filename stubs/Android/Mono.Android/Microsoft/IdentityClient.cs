// Stand-in for the Android-only part of Microsoft.Identity.Client (MSAL): AuthenticationContinuationHelper, which the
// served package's netstandard build lacks. Off a device no browser or broker sign-in runs, so no sign-in waits for
// an activity result.
using Android.App;
using Android.Content;

namespace Microsoft.Identity.Client
{
    /// <summary>
    /// Hands activity results to an interactive sign-in that waits for them.
    /// </summary>
    public static class AuthenticationContinuationHelper
    {
        /// <summary>
        /// Takes an activity result; with no interactive sign-in waiting, there is nothing to continue.
        /// </summary>
        public static void SetAuthenticationContinuationEventArgs(int requestCode, Result resultCode, Intent data)
        {
        }
    }
}
