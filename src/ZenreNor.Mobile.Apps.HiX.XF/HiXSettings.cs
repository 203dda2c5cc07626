/*
 * Configures the HiX Specialist app by overriding the settings of XFAppSettings: app identity,
 * title, version, help document, personalization, context filters, and the values used for HAS and
 * Azure Active Directory sign-in. The HAS private key and the Azure Active Directory redirect URI
 * are not stored; they are worked out each time they are read, from the release mode and the
 * runtime platform. OnApplied then changes shared state outside this class: a static medication
 * flag and the phone service resolved through ServiceLocator.Default. That service must therefore
 * already be registered when OnApplied runs.
 */
using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application;
using ZenreNor.Mobile.Modules.Medication;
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
            // The key is chosen on every read rather than cached, so it follows the current
            // ApplicationReleaseMode.
            get
            {
                // Only Release mode gets the first key. Every other release mode falls through to
                // the second key below.
                if (ApplicationInfo.ApplicationReleaseMode == ApplicationReleaseMode.Release)
                {
                    return "<HAS_PRIVATE_APPLICATION_KEY_RELEASE>";
                }

                return "BwIAAAAkAABSU0EyAAgAAAEAAQAxMkHGn89gtMwlToVIlU1O9agGb/QVAtdOdE/bSnoa6kZivmKyNiXE9so5n5XuR94VZ21jte5QvkZ+c8QNJZV7JK9FWYHJZ178eDTqto6v8MU522QorkhLZ3DJgfUlIFSwBFznakcC3PfE/eZIDFIg5RlBsHb10EL91Nj58W0NWamnVl3ZUvZfcuXmhIg+frMq0ahsLkeaRCuZZtgxwbNREtjs7pb1bju98yEClJM+oMM1p/EkdSP8jAxXZMMwQheZCRc35Lk1TXMWtk9Delcg+62NdUYo9kW4USdULQImUrorybas7cdMYpASTioEJkwRX7P33zRe8mVZhu+Wx8eu2Ur+KpZp37rEohM6z3HtdyPAFPmqE5y37mvNr2VLRE6sKblEp4dKahPksa5S+Es8k4ltzTsFOKML7WwONdYDkkh73FMv3ckxfEFT+vsil4gJGk/foVAMZIvH/Noo0Gkxax0epvEY7U8l+zNW6iBSTLtsOFLxqKy+QZbBzYB5tuMZG1/zOzQ0P90LYm9HnsO1iWDRhn8VOHc95dbtFhURR7ZDE6LzjRO1Edn5p9xLn/6iSh6F77HgRJ/l3p3S0mCB4iqWJ4ykURo/NERd4u/fYvoSUy0ljaYUaUhXpRVMTj74mMhO7rHCWD0ltPSKTMdMeSZws8T6ak5YkbTUmP59xHn7nfFietN+iKppdQo1WKCok/raO22+Uv2zhyn9n01C49Em+DTNewImHZ8ik1g4EAfd1LhkKyq35HuN0OrZUpjQb6gfurl6eBtbGiC2zHPMiUka16jagHp3ZsFmv9UMbTggoinZdOXUcUG/3QpcWB0XS7UOVtyR/PryaRSER1QJoevqc1UUe44ihfmRtdx52tdMYTal2EPHUVNdzjv4MbnHzf7zSBMEcwYaZ+eMCtpyS63Z/AuQD2TJe9utAOxsndclXKtD9xjNxm7KS3BbefWgfkxLNsec+1dIapEPEKhlVnyW8jpVWKF1cgTXS+ehRZEiPwii2Ie/jKT9PPvPvCtF/YbcJYV+lKlGSp4I/k68hWSEIQ+vM5Jn/z2E7y4PN0oqKuMyBEAJ2DAkI/tuTBZAaUZPt9v8gM/Aanmac/CVlMqcR4gDee9+8q8j516Mep302x1t2mQN08RqgjdcrTgfyPbRCjlLIH32+GXie2zHQarIR+7aF7GR2/x1Xf5obnHXyL1L1epFYeXvou02IT6Uf0kQXwsiCDZ0/y+1hmSaADb0e7JopLNOnduMoLqg6Pk+NGJWBVn+CrLNUx/z/Cs5EiGLDene9sSRQcaOXJe3xSPPJilgOEDHmXOdJqCxhXqx2TH2qj1HWkqr3tDlAyV9hA1Vh0f0GDREDcbffLczu6kLw3UiMiQgvAFMw3t5EbQGufGpOy2kM98dcG/ydD0pp/v0ttqQ/In7o65wodhnqOgXuwKWujyKS6quo2sP+uHK3SWUqFmpTapr6KGcjdBynr95HPUrUPMIuH1mtT7fDzdShJu4V9zfEPKXQegRMgH/dbpQIBPp0YAqEhY95g8=";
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
                // Each of Android, iOS and UWP gets its own redirect URI, because each platform
                // hands the sign-in result back to the app in its own way.
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        return new Uri("msauth://com.zenrenor.hixmobile/P%2BN%2FT4bJBJWwT4rTzh9szCSyeLI%3D");

                    case Device.iOS:
                        return new Uri("msauth.nl.zenrenor.hixmobile://auth");

                    case Device.UWP:
                        return new Uri("https://app-redirect.example");
                }

                // Any other platform gets no redirect URI, so callers must handle null here.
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
            // This is a static setting, so it enables VMO for the whole medication module and not
            // just for one instance.
            MedicationSettings.IsVMOEnabled = true;

            // The phone service is resolved twice, and each flag is set on whatever instance the
            // locator returns at that call.
            ServiceLocator.Default.GetService<IPhoneService>().UseAnonymousPrefix = true;
            ServiceLocator.Default.GetService<IPhoneService>().UseInternationalPrefix = true;
        }
    }
}
