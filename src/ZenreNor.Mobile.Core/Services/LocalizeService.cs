/*
 * Picks the culture the app runs in and applies it to the current and future threads. A local
 * candidate comes from the platform's device culture name, which GetDeviceCulture turns into a
 * CultureInfo, retrying with a fallback language code. A candidate is kept only if the Strings
 * resources hold a table for it or for its two-letter language; otherwise
 * ApplicationInfo.DefaultApplicationCulture is used. The constructor subscribes to three messages.
 * After authentication the per-user persisted culture is applied, then the server's preferred or
 * default culture (else the local one) is applied and persisted. Session restore only reapplies
 * the persisted value, logoff resets to the local culture, and Dispose unsubscribes.
 */
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.Resources;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Communication;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services
{
    /// <summary>
    /// Subclasses supply only GetDeviceCultureName; all choosing, checking and applying of cultures
    /// happens here.
    /// </summary>
    internal abstract class LocalizeService : ILocalizeService
    {
        /// <summary>
        /// Persistence key for the user's culture name: written after authentication, read back on
        /// authentication and on session restore.
        /// </summary>
        private const string CULTUREKEY = "currentCultureInfo";

        /// <summary>
        /// These three services are looked up in the locator on every access rather than stored.
        /// </summary>
        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();
        private IPersistencyService PersistencyService => ServiceLocator.Default.GetService<IPersistencyService>();
        private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();
        /// <summary>
        /// Field initializer, so the repository is resolved once, before the constructor body
        /// subscribes to any message.
        /// </summary>
        private readonly ICultureRepository _languageRepository = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<ICultureRepository>();

        protected LocalizeService()
        {
            // With the null-conditional call, nothing is subscribed if the locator returns no
            // messaging service.
            MessagingService?.Subscribe<HiXAuthenticationCompletedMessage>(this, async (msg) => await OnHiXAuthenticationCompletedAsync());
            MessagingService?.Subscribe<ActiveSessionRestoredMessage>(this, (msg) => OnActiveSessionRestored());
            MessagingService?.Subscribe<UserLoggingOffMessage>(this, (msg) => OnLoggingOff());
        }

        public abstract string GetDeviceCultureName();

        /// <summary>
        /// Returns early only when both the formatting culture and the UI culture already equal the
        /// requested one; if either differs, all four properties are set.
        /// </summary>
        public virtual void SetCulture(CultureInfo cultureInfo)
        {
            //There's no need to change the culture if the app is already the correct culture
            if (CultureInfo.CurrentCulture.Equals(cultureInfo) && CultureInfo.CurrentUICulture.Equals(cultureInfo))
                return;

            // The defaults apply to threads that have not set a culture of their own, such as
            // threads started later.
            CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;

            // The default properties do not change the thread already running, so it is set
            // directly as well.
            CultureInfo.CurrentCulture = cultureInfo;
            CultureInfo.CurrentUICulture = cultureInfo;
        }

        /// <summary>
        /// Example: device name "in-ID" becomes "id-ID"; if Strings has an "id" resource table it
        /// is returned, otherwise the application default is.
        /// </summary>
        public CultureInfo GetLocalCulture()
        {
            CultureInfo culture = GetDeviceCulture();
            if (culture != null && CheckIfResourceIsAvailable(culture))
            {
                return culture;
            }
            return ApplicationInfo.DefaultApplicationCulture;
        }

        private CultureInfo GetDeviceCulture()
        {
            // Only a few tags are remapped; any other name, including null, comes back unchanged
            // and the empty check catches null or "".
            string net = ToDotnetLanguage(GetDeviceCultureName());
            if (!string.IsNullOrEmpty(net))
            {
                try
                {
                    return new CultureInfo(net);
                }
                catch (CultureNotFoundException)
                {
                    try
                    {
                        var platformCulture = new PlatformCulture(net);
                        return new CultureInfo(ToDotnetFallbackLanguage(platformCulture));
                    }
                    catch (CultureNotFoundException)
                    {
                        // After logging, control falls through to the null return, which sends
                        // GetLocalCulture to the application default.
                        LogService.LogWarning("There was an error while retrieving information for culture " + net);
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Example: a PlatformCulture whose LanguageCode is "pt" yields "pt-PT"; a code matching no
        /// case is returned unchanged.
        /// </summary>
        private string ToDotnetFallbackLanguage(PlatformCulture platCulture)
        {
            var netLanguage = platCulture.LanguageCode; // use the requested language as a fallback

            switch (platCulture.LanguageCode)
            {
                case "pt":
                    netLanguage = "pt-PT"; // "Portuguese (Portugal)" instead of "Portugal Portuguese"
                    break;
                case "gsw":
                    netLanguage = "de-CH"; // "Schwyzerdütsch" not supported, use "Swiss German"
                    break;
            }

            return netLanguage;
        }

        /// <summary>
        /// Full tags are compared exactly, so "ms-MY" maps to "ms" while "ms" alone passes through
        /// unchanged.
        /// </summary>
        private string ToDotnetLanguage(string netLanguage)
        {
            switch (netLanguage)
            {
                case "ms-BN":
                case "ms-MY":
                case "ms-SG":
                    netLanguage = "ms"; // "Bahasa Melayu", no reg ion
                    break;

                case "in-ID":
                    netLanguage = "id-ID"; // "Indonesian (Indonesia)"
                    break;

                case "gsw-CH":
                    netLanguage = "de-CH"; // "Schwyzerdütsch" not supported, use "Swiss German"
                    break;
            }

            return netLanguage;
        }

        /// <summary>
        /// GetResourceSet is called with tryParents false, so a culture counts only if a table
        /// exists for it exactly, not one inherited from a parent. The list is rebuilt on every
        /// call. Example: asking for "de-CH" when only a "de" table exists fails the exact match
        /// but passes the two-letter check on "de".
        /// </summary>
        private bool CheckIfResourceIsAvailable(CultureInfo culture)
        {
            //Always include at least the invariant string table.
            var resources = new ResourceManager(typeof(Strings));

            var availableCultures = new List<CultureInfo>();
            var availableTwoLetterIsoLanguageNames = new List<string>();
            foreach (CultureInfo specificCulture in CultureInfo.GetCultures(CultureTypes.AllCultures))
            {
                try
                {
                    //Never count a resource for the invariant culture, since we always want to fallback to it if there's no valid translation.
                    if (specificCulture.Equals(CultureInfo.InvariantCulture))
                    {
                        continue;
                    }
                    //if the resource set doesn't exist, the Get will return null
                    if (resources.GetResourceSet(specificCulture, true, false) != null)
                    {
                        // Both lists are kept so a match can be made by exact culture or by
                        // two-letter language alone.
                        availableCultures.Add(specificCulture);
                        availableTwoLetterIsoLanguageNames.Add(specificCulture.TwoLetterISOLanguageName);
                    }
                }
                catch (CultureNotFoundException)
                {
                    LogService.LogWarning("There was an error while retrieving information for culture " + specificCulture.Name);
                }
            }

            return availableCultures.Contains(culture) || availableTwoLetterIsoLanguageNames.Contains(culture.TwoLetterISOLanguageName);
        }

        /// <summary>
        /// Tries the user's preferred culture first, then the server default; each must pass the
        /// same resource check as the device culture, and null means neither did.
        /// </summary>
        private async Task<CultureInfo> GetHiXCultureAsync()
        {
            var preferredHiXCulture = await GetPreferredHiXCultureAsync();
            if (preferredHiXCulture != null && CheckIfResourceIsAvailable(preferredHiXCulture))
            {
                return preferredHiXCulture;
            }
            var defaultHiXCulture = await GetDefaultHiXCultureAsync();
            if (defaultHiXCulture != null && CheckIfResourceIsAvailable(defaultHiXCulture))
            {
                return defaultHiXCulture;
            }
            return null;
        }

        private async Task<CultureInfo> GetPreferredHiXCultureAsync()
        {
            return await GetCultureAsync(_languageRepository.GetMyPreferredCultureServiceCaller());
        }

        private async Task<CultureInfo> GetDefaultHiXCultureAsync()
        {
            return await GetCultureAsync(_languageRepository.GetDefaultCultureServiceCaller());
        }

        /// <summary>
        /// When the caller reports it is unavailable, no call is made and null is returned. The
        /// result is cast to string and goes through the same mapping and fallback steps as
        /// GetDeviceCulture.
        /// </summary>
        private async Task<CultureInfo> GetCultureAsync(IServiceCaller<string> serviceCaller)
        {
            if (await serviceCaller.IsAvailableAsync())
            {
                var serviceCallResult = await serviceCaller.ExecuteAsync();
                var dotNetCulture = ToDotnetLanguage((string)serviceCallResult);
                if (!string.IsNullOrEmpty(dotNetCulture))
                {
                    try
                    {
                        return new CultureInfo(dotNetCulture);
                    }
                    catch (CultureNotFoundException)
                    {
                        try
                        {
                            var platformCulture = new PlatformCulture(dotNetCulture);
                            return new CultureInfo(ToDotnetFallbackLanguage(platformCulture));
                        }
                        catch (CultureNotFoundException)
                        {
                            LogService.LogWarning("There was an error while retrieving information for culture " + dotNetCulture);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The persisted culture is applied first, so it is the active culture during the awaited
        /// server calls below.
        /// </summary>
        private async Task OnHiXAuthenticationCompletedAsync()
        {
            var cultureAsString = PersistencyService.GetObjectForCurrentUser<PersistedWrapper, string>(CULTUREKEY);
            if (!string.IsNullOrEmpty(cultureAsString))
            {
                try
                {
                    var cultureInfo = new CultureInfo(cultureAsString);
                    SetCulture(cultureInfo);
                }
                catch (CultureNotFoundException)
                {
                    LogService.LogWarning("There was an error while retrieving information for culture " + cultureAsString);
                }
            }

            var newCulture = await GetHiXCultureAsync();
            // With no usable server culture, the device culture (or application default) is
            // chosen.
            newCulture = newCulture ?? GetLocalCulture();
            SetCulture(newCulture);
            // Only the culture Name is stored, and later reads rebuild it with the CultureInfo
            // constructor.
            PersistencyService.PersistForCurrentUser(new PersistedWrapper(newCulture.Name, CULTUREKEY));
        }

        /// <summary>
        /// Unlike authentication, restore makes no server call and leaves the culture alone when
        /// nothing is persisted.
        /// </summary>
        private void OnActiveSessionRestored()
        {
            var cultureAsString = PersistencyService.GetObjectForCurrentUser<PersistedWrapper, string>(CULTUREKEY);
            if (!string.IsNullOrEmpty(cultureAsString))
            {
                try
                {
                    var cultureInfo = new CultureInfo(cultureAsString);
                    SetCulture(cultureInfo);
                }
                catch (CultureNotFoundException)
                {
                    LogService.LogWarning("There was an error while retrieving information for culture " + cultureAsString);
                }
            }
        }

        /// <summary>
        /// The persisted per-user value is not touched here, so it is applied again on the next
        /// authentication or restore.
        /// </summary>
        private void OnLoggingOff()
        {
            SetCulture(GetLocalCulture());
        }

        /// <summary>
        /// Removes the three subscriptions made in the constructor.
        /// </summary>
        public void Dispose()
        {
            MessagingService.Unsubscribe<HiXAuthenticationCompletedMessage>(this);
            MessagingService.Unsubscribe<ActiveSessionRestoredMessage>(this);
            MessagingService.Unsubscribe<UserLoggingOffMessage>(this);
        }
    }
}
