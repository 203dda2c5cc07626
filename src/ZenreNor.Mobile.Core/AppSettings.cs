using System;
using System.Globalization;
using ZenreNor.PlatformServices.Client;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Contains application-wide settings.
    /// </summary>
    public abstract class AppSettings
    {
        /// <summary>
        /// Gets the application id.
        /// </summary>
        protected abstract string AppId { get; }

        /// <summary>
        /// Gets a value which determines whether iPad or iPhone devices can be personalized for use by <see cref="AppUser"/>. Defaults to <c>false</c>.
        /// </summary>
        protected virtual bool AppIsPersonalizable => false;

        /// <summary>
        /// Gets a value indicating whether the user can switch environments.
        /// </summary>
        protected virtual bool MultiEnvironmentMode => false;

        /// <summary>
        /// Gets the application platform.
        /// </summary>
        protected abstract string AppPlatform { get; }

        /// <summary>
        /// Gets the application category.
        /// </summary>
        protected virtual string AppCategory => $"{this.AppId}.{this.AppPlatform}";

        /// <summary>
        /// Gets the application title.
        /// </summary>
        protected abstract string AppTitle { get; }

        /// <summary>
        /// Gets the application version.
        /// </summary>
        protected virtual string AppVersion { get; } = "1.0";

        /// <summary>
        /// Gets a value indicating whether this app is CE certified.
        /// </summary>
        protected virtual bool AppIsCECertified { get; }

        /// <summary>
        /// Gets a value indicating whether this app should always work offline.
        /// </summary>
        protected virtual bool AppIsWorkingOffline { get; }

        /// <summary>
        /// Gets a value indicating that independent context filters such as area, location or workstation type are enabled.
        /// </summary>
        protected virtual bool ContextFiltersEnabled { get; }

        /// <summary>
        /// Gets the release mode.
        /// </summary>
        protected virtual ApplicationReleaseMode AppReleaseMode => this.AppId.EndsWith("MDM") ? ApplicationReleaseMode.MDM : ApplicationReleaseMode.Normal;

        /// <summary>
        /// Copied to ApplicationInfo.AudienceUri by Apply.
        /// </summary>
        protected abstract Uri HASAudienceUri { get; }

        /// <summary>
        /// Gets the authentication method.
        /// </summary>
        protected abstract string HASAuthenticationMethod { get; }

        /// <summary>
        /// Gets the default <see cref="ApplicationUserMode"/> to use.
        /// </summary>
        protected virtual ApplicationUserMode DefaultUserMode { get; }

        /// <summary>
        /// Gets the application view folder.
        /// </summary>
        protected virtual string HASViewFolder { get; } = "/AppV1/";

        /// <summary>
        /// Gets the private application key.
        /// </summary>
        protected abstract string HASPrivateApplicationKey { get; }

        /// <summary>
        /// Gets the default culture used for the application.
        /// </summary>
        protected virtual CultureInfo DefaultApplicationCulture { get; } = new CultureInfo("nl-NL", false);

        /// <summary>
        /// Gets the default view mode.
        /// </summary>
        protected virtual string HASDefaultViewMode { get; } = "App";

        /// <summary>
        /// Gets the help file path.
        /// </summary>
        protected abstract string HelpFilePath { get; }

        /// <summary>
        /// Gets a value indicating whether log on groups are enabled
        /// </summary>
        protected virtual bool LogOnGroupsEnabled { get; }

        /// <summary>
        /// Production unless a subclass overrides it.
        /// </summary>
        protected virtual AzureEnvironment AzureEnvironment { get; } = AzureEnvironment.Production;

        /// <summary>
        /// Null by default; a subclass must override it to supply a redirect.
        /// </summary>
        protected virtual Uri AzureActiveDirectoryRedirectUri => null;

        protected abstract string HASAzureActiveDirectoryAuthenticationMethod { get; }

        protected virtual string HASPublicApplciationKey { get; }

        /// <summary>
        /// Applies the default settings for the application.
        /// </summary>
        internal void Apply()
        {
            // Apply copies each setting into the static ApplicationInfo; calling it again
            // overwrites every value listed here.
            ApplicationInfo.AppIsPersonalizable = this.AppIsPersonalizable;
            ApplicationInfo.MultiEnvironmentMode = this.MultiEnvironmentMode;
            // AppId must not be null: AppReleaseMode calls EndsWith on it and would throw.
            ApplicationInfo.ApplicationId = this.AppId;
            // Release mode follows the AppId suffix, case-sensitively: "WardMDM" gives MDM,
            // "WardMdm" gives Normal.
            ApplicationInfo.ApplicationReleaseMode = this.AppReleaseMode;
            ApplicationInfo.ApplicationTitle = this.AppTitle;
            ApplicationInfo.ApplicationUserMode = this.DefaultUserMode;
            // "1.0" unless a subclass overrides it.
            ApplicationInfo.ApplicationVersion = this.AppVersion;
            ApplicationInfo.ApplicationViewFolder = this.HASViewFolder;
            // By default AppId and AppPlatform joined by a dot, e.g. "Ward" and "iOS" give
            // "Ward.iOS".
            ApplicationInfo.AppCategory = this.AppCategory;
            ApplicationInfo.AppIsCECertified = this.AppIsCECertified;
            ApplicationInfo.AppIsWorkingOffline = this.AppIsWorkingOffline;
            ApplicationInfo.AudienceUri = this.HASAudienceUri;
            ApplicationInfo.AuthenticationMethodId = this.HASAuthenticationMethod;
            ApplicationInfo.AzureActiveDirectoryAuthenticationMethodId = this.HASAzureActiveDirectoryAuthenticationMethod;
            ApplicationInfo.AzureActiveDirectoryRedirectUri = this.AzureActiveDirectoryRedirectUri;
            ApplicationInfo.ContextFiltersEnabled = this.ContextFiltersEnabled;
            ApplicationInfo.DefaultViewMode = this.HASDefaultViewMode;
            ApplicationInfo.LogOnGroupsEnabled = this.LogOnGroupsEnabled;
            // The help file path is stored under the PdfPath name.
            ApplicationInfo.PdfPath = this.HelpFilePath;
            ApplicationInfo.PrivateApplicationKey = this.HASPrivateApplicationKey;
            ApplicationInfo.PublicApplicationKey = this.HASPublicApplciationKey;
            // Defaults to nl-NL built with useUserOverride false, so changes the user made to
            // regional settings do not alter it.
            ApplicationInfo.DefaultApplicationCulture = this.DefaultApplicationCulture;
            ApplicationInfo.AzureEnvironment = this.AzureEnvironment;
            // Always reset to false here; no setting feeds it.
            ApplicationInfo.IsHomecareMRUPatientSelection = false;
            // Runs after every value above is set, so an override sees the final ApplicationInfo
            // and can adjust it.
            this.OnApplied();
        }

        /// <summary>
        /// Occurs when the application settings are applied.
        /// </summary>
        protected virtual void OnApplied()
        {
        }
    }
}
