using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application;
#if MODULE_MEDICATION
using ZenreNor.Mobile.Modules.Medication;
#endif
using Device = Xamarin.Forms.Device;

namespace ZenreNor.Mobile.Apps.HiX.XF
{
    /// <summary>
    /// Application startup implementatie voor de HiX applicatie.
    /// </summary>
    internal class HiXSettings : XFAppSettings
    {
        /// <inheritdoc />
        protected override bool AppIsPersonalizable => true;

        /// <inheritdoc />
        protected override string AppId { get; } = "HiXMobile";

        /// <inheritdoc />
        protected override string HASPrivateApplicationKey
        {
            get
            {
                // Only a Release build gets the release key. Every other release mode falls
                // through to the development key below.
                if (ApplicationInfo.ApplicationReleaseMode == ApplicationReleaseMode.Release)
                {
                    return "<HAS_PRIVATE_APPLICATION_KEY_RELEASE>";
                }

                return "<HAS_PRIVATE_APPLICATION_KEY_DEVELOPMENT>";
            }
        }
        
        /// <inheritdoc />
        protected override Uri HASAudienceUri { get; } = new Uri("urn:HiXMobile");

        /// <inheritdoc />
        protected override string HASAuthenticationMethod { get; } = "HiXUserAuthenticationMobile";

        /// <inheritdoc />
        protected override string HASAzureActiveDirectoryAuthenticationMethod { get; } = "HiXMobile_MSAL";

        /// <inheritdoc />
        protected override Uri AzureActiveDirectoryRedirectUri
        {
            get
            {
                // Each platform needs its own sign-in redirect, so this switch picks it by the
                // platform running the app.
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        // The Android redirect uses the msauth scheme with the package name. The
                        // path segment stays percent-encoded so it can sit inside the URI.
                        return new Uri("msauth://com.zenrenor.hixmobile/P%2BN%2FT4bJBJWwT4rTzh9szCSyeLI%3D");

                    case Device.iOS:
                        return new Uri("msauth.nl.zenrenor.hixmobile://auth");

                    case Device.UWP:
                        return new Uri("https://app-redirect.example");
                }

                // Any platform not listed above gets null, so it has no redirect URI.
                return null;
            }
        }

        /// <inheritdoc />
        protected override string AppTitle { get; } = "Specialist";

        /// <inheritdoc />
        protected override string AppVersion { get; } = "2.0";

        /// <inheritdoc />
        protected override string HelpFilePath { get; } = "ZenreNor.Mobile.Apps.HiX.XF/Documents/HiX_Mobile_Specialist.pdf";

        /// <inheritdoc />
        protected override bool ContextFiltersEnabled { get; } = true;

        /// <inheritdoc />
        protected override void OnApplied()
        {
            // This runs once the settings are applied. It turns on VMO in the shared medication
            // settings, which affects every part of the app that reads them.
#if MODULE_MEDICATION
            MedicationSettings.IsVMOEnabled = true;
#endif

            // Both phone prefix options are set on the IPhoneService instance resolved from the
            // locator, so this assumes that service is registered by now.
            ServiceLocator.Default.GetService<IPhoneService>().UseAnonymousPrefix = true;
            ServiceLocator.Default.GetService<IPhoneService>().UseInternationalPrefix = true;
        }
    }
}
