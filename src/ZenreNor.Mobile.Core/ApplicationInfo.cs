/*
 * Static application-wide settings and identity values. Every setter except that of
 * IsHomecareMRUPatientSelection is internal, so only this assembly can change them. Two properties
 * do more than store a value: ApplicationUserMode broadcasts a change message, and CurrentUserName
 * is kept in lower case.
 */
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Globalization;

namespace ZenreNor.Mobile.Core
{
    public static class ApplicationInfo
    {
        #region Public Properties

        /// <summary>
        /// These flags read false until set.
        /// </summary>
        public static bool AppIsPersonalizable { get; internal set; } = false;
        public static bool AppIsInitialized { get; internal set; } = false;
        public static bool MultiEnvironmentMode { get; internal set; } = false;
        public static string ApplicationId { get; internal set; }
        public static ApplicationReleaseMode ApplicationReleaseMode { get; internal set; }

        public static string ApplicationTitle { get; internal set; }

        public static string ReleaseMode
        {
            get
            {
                // Only MDM maps to LoB; every other release mode reports Store.
                if (ApplicationReleaseMode == ApplicationReleaseMode.MDM)
                {
                    return "LoB";
                }

                return "Store";
            }
        }

        public static ApplicationUserMode ApplicationUserMode
        {
            get
            {
                return _applicationUserMode;
            }

            internal set
            {
                // Setting the same value again sends nothing. A real change sends
                // ApplicationUserModeChangedMessage, which carries no value, so receivers read
                // this property. If no IMessagingService is registered, the change is stored
                // without a message.
                if (value != _applicationUserMode)
                {
                    _applicationUserMode = value;
                    ServiceLocator.Default.GetOptionalService<IMessagingService>()?.Send(new ApplicationUserModeChangedMessage(), null);
                }
            }
        }

        public static string ApplicationVersion { get; internal set; }
        /// <summary> The folder which holds XAML and CS for the application. </summary>
        /// <remarks> Every folder inside this folder will be processed as an area. </remarks>
        public static string ApplicationViewFolder { get; internal set; }
        public static string AppCategory { get; internal set; }
        public static bool AppIsCECertified { get; internal set; }
        public static bool AppIsWorkingOffline { get; internal set; }
        public static Uri AudienceUri { get; internal set; }
        public static string AuthenticationMethodId { get; internal set; }
        public static string AzureActiveDirectoryAuthenticationMethodId { get; internal set; }
        public static Uri AzureActiveDirectoryRedirectUri { get; internal set; }
        public static bool ContextFiltersEnabled { get; internal set; }
        /// <summary>
        /// Starts as an empty string rather than null, so readers get an empty string before a user
        /// is set.
        /// </summary>
        private static string _currentUserName = string.Empty;
        public static string CurrentUserName
        {
            get
            {
                return _currentUserName;
            }
            internal set
            {
                // Lower-cased with the current culture, so "AbC" is stored as "abc". A null value
                // throws NullReferenceException.
                _currentUserName = value.ToLower();
            }
        }
        public static string LogUserId { get; internal set; }
        public static string CurrentUserId { get; internal set; }
        public static string CurrentRightsUserId { get; internal set; }
        public static string DefaultViewMode { get; internal set; }
        /// <summary>
        /// Both get and set are internal, so this property is not visible outside the assembly.
        /// </summary>
        internal static bool IntentStarting { get; set; } = false;
        public static bool LogOnGroupsEnabled { get; internal set; }
        /// <summary> The path were the PDFJS.htm can be found. </summary>
        public static string PdfPath { get; internal set; }
        public static string PrivateApplicationKey { get; internal set; }
        public static string PublicApplicationKey { get; internal set; }
        public static CultureInfo DefaultApplicationCulture { get; internal set; }
        public static AzureEnvironment AzureEnvironment { get; internal set; }

        #region MacAllan Specific

        /// <summary> Used to override the default most recently used patient selection behavior and replace it for the one used for Appstore. </summary>
        public static bool IsHomecareMRUPatientSelection { get; set; } = false;

        #endregion

        #endregion

        #region Private properties

        /// <summary>
        /// Backing field for ApplicationUserMode, read and written in this code only through that
        /// property.
        /// </summary>
        private static ApplicationUserMode _applicationUserMode;

        #endregion

    }
}
