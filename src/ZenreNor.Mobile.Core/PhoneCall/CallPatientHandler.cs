namespace ZenreNor.Mobile.Core.PhoneCall
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using ZenreNor.Mobile.Core.Services.Interface;

    /// <summary>
    /// This class handles phone calls. Mainly here because it has to switch between a remote web call and an actual phone call.
    /// </summary>
    public static class CallPatientHandler
    {
        /// <summary>
        /// Gets the phone service.
        /// </summary>
        /// <value>The phone service.</value>
        private static IPhoneService PhoneService => ServiceLocator.Default.GetService<IPhoneService>();

        /// <summary>
        /// Gets the log service.
        /// </summary>
        /// <value>The log service.</value>
        private static ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

        /// <summary>
        /// Gets the navigation service.
        /// </summary>
        /// <value>The navigation service.</value>
        private static INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

        /// <summary>
        /// Gets the repository service.
        /// </summary>
        /// <value>The repository service.</value>
        private static IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        /// Gets the resource service.
        /// </summary>
        /// <value>The resource service.</value>
        private static IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        private const string _stringGroup = "CoreApplication";

        /// <summary>
        /// Calls the phone number asynchronously.
        /// </summary>
        /// <param name="phoneNumber">The phone number.</param>
        /// <param name="phoneNumberAlternative">The phone number alternative.</param>
        /// <param name="name">The name.</param>
        /// <returns>Task.</returns>
        public static async Task CallPhoneNumberAsync(string phoneNumber, string phoneNumberAlternative, string name)
        {
            // Only when both numbers are null or empty is the user told there is nothing to call;
            // a single usable number skips the choice sheet.
            if (String.IsNullOrEmpty(phoneNumber) && String.IsNullOrEmpty(phoneNumberAlternative))
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource(_stringGroup, "NoNumber"));
                return;
            }

            // With one number missing, the other is dialled straight away through the two-argument
            // overload, which applies the anonymous prefix.
            if (String.IsNullOrEmpty(phoneNumber) && !String.IsNullOrEmpty(phoneNumberAlternative))
            {
                await CallPhoneNumberAsync(phoneNumberAlternative, name);
                return;
            }

            if (!String.IsNullOrEmpty(phoneNumber) && String.IsNullOrEmpty(phoneNumberAlternative))
            {
                await CallPhoneNumberAsync(phoneNumber, name);
                return;
            }

            // Both numbers are present here, so the user picks one; each item dials through the
            // same overload, so the prefix is looked up only after a choice is made.
            var data = new List<ActionSheetItem>
                {
                    new ActionSheetItem(phoneNumber, "", async (obj) => await CallPhoneNumberAsync(phoneNumber, name)),
                    new ActionSheetItem(phoneNumberAlternative, "", async (obj) => await CallPhoneNumberAsync(phoneNumberAlternative, name))
                };

            await NavigationService.ShowActionSheetAsync(name, ResourceService.GetResource(_stringGroup, "ChoosePhoneNumber"), ResourceService.GetResource("Commands", "CancelCommand"), data);
        }

        /// <summary>
        /// Calls the phone number.
        /// </summary>
        /// <param name="phoneNumber">The phone number.</param>
        /// <param name="name">The name.</param>
        /// <returns>Task.</returns>
        public static async Task CallPhoneNumberAsync(string phoneNumber, string name)
        {
            // This overload is also public, so it repeats the empty check and shows the same toast
            // instead of dialling an empty number.
            if (string.IsNullOrEmpty(phoneNumber))
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource(_stringGroup, "NoNumber"));
                return;
            }

            // The prefix is fetched on every call, so a change to the remote setting applies to
            // the next call; null or empty leaves the number unchanged.
            var anonymousCallPrefix = await GetPhoneAnonymousPrefixAsync();
            if (!string.IsNullOrEmpty(anonymousCallPrefix))
            {
                // Example: prefix "#31#" escaped to "%2331%23" and number "0612345678" give
                // "%2331%230612345678".
                phoneNumber = anonymousCallPrefix + phoneNumber;
            }
            
            // A failing platform dial is logged and swallowed, so the caller's task never faults
            // because of the phone service.
            try
            {
                PhoneService.CallPhoneNumber(phoneNumber, name);
            }
            catch (Exception ex)
            {
                LogService?.LogException(ex);
            }
        }

        /// <summary>
        /// Retrieves the anonymous prefix from the configuration and formats it for functional use.
        /// </summary>
        /// <returns>The phone anonymous prefix.</returns>
        private static async Task<string> GetPhoneAnonymousPrefixAsync()
        {
            // Only an explicit false skips the lookup; any other value goes on to ask the
            // repository.
            if (PhoneService.UseAnonymousPrefix == false)
            {
                return null;
            }

            var repo = RepositoryService.GetRepository<Repositories.Interfaces.ICallRepository>();
            var anonymousCallPrefixServiceCaller = repo.GetAnonymousCallPrefixServiceCaller();

            // An unavailable service yields no prefix, and the call proceeds without one.
            if (await anonymousCallPrefixServiceCaller.IsAvailableAsync())
            {
                // The cast assumes the service caller returns a string; another type throws here,
                // outside the dial's try block.
                var prefixResponse = (string)await anonymousCallPrefixServiceCaller.ExecuteAsync();

                if (prefixResponse == null)
                {
                    return null;
                }

                // Cleaning the data and making it callable
                prefixResponse = Uri.EscapeDataString(prefixResponse);
                
                return prefixResponse;
            }

            return null;
        }
    }
}
