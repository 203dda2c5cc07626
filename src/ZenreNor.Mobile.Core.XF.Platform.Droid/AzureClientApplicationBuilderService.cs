/*
 * Gives an MSAL public client builder the Android activity as its parent, so interactive sign-in
 * can show its UI over it.
 */
using Android.App;
using Android.Content;
using Microsoft.Identity.Client;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    internal class AzureClientApplicationBuilderService : ZenreNor.Mobile.Core.Services.AzureClientApplicationBuilderService
    {
        private readonly Context _context;
        public AzureClientApplicationBuilderService(Context context)
        {
            _context = context;
        }

        public override PublicClientApplicationBuilder CreatePublicClientApplicationWithPlatformParameters(PublicClientApplicationBuilder builder)
        {
            // The lambda casts the stored context to Activity each time MSAL calls it; a
            // non-Activity context makes that cast throw.
            builder = builder.WithParentActivityOrWindow(() => (Activity) _context);

            return builder;
        }
    }
}
