/*
 * Handles the hardware back button on a root page by showing a leave-app option sheet. Log off is
 * offered only while the user is authenticated. Choosing it invalidates the session, and choosing
 * leave app calls the platform's ExitAppNative.
 */
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.Services.Interface;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services
{
    public abstract class BackButtonHandlerService : IBackButtonHandlerService
    {
        private const string ResourceGroup = "CoreApplication";
        public void Initialize()
        {
            // Nothing is handled until Initialize is called, and the subscription is registered
            // against this instance.
            ServiceLocator.Default.GetService<IMessagingService>().Subscribe<BackButtonPressedMessage>(this, async (message) => await HandleBackButtonAsync(message.IsCurrentPageRoot));
        }

        public async Task HandleBackButtonAsync(bool isCurrentPageRoot)
        {
            var navigationService = ServiceLocator.Default.GetService<INavigationService>();
            var authenticationService = ServiceLocator.Default.GetService<IAuthenticationService>();
            var resourceService = ServiceLocator.Default.GetService<IResourceService>();

            // Back presses on pages that are not the root do nothing here. The services above are
            // still resolved first.
            if (!isCurrentPageRoot)
                return;

            var optionList = new List<string>();
            if (authenticationService.IsAuthenticated)
            {
                //Add the logout option
                optionList.Add(resourceService.GetResource(ResourceGroup, "LogOff"));
            }

            optionList.Add(resourceService.GetResource(ResourceGroup, "LeaveApp"));

            //Show the actionsheet
            var result = await navigationService.ShowOptionSheetAsync(
                resourceService.GetResource(ResourceGroup, "LeaveAppTitle"),
                resourceService.GetResource(ResourceGroup, "Cancel"),
                null,
                optionList.ToArray());

            // A null result means the sheet closed without any choice.
            if (result == null)
                return;

            // Choices are identified by comparing the returned text, ignoring case, with the same
            // localized resource strings used to build the sheet.
            if (result.Equals(resourceService.GetResource(ResourceGroup, "Cancel"), StringComparison.OrdinalIgnoreCase))
                return;

            if (result.Equals(resourceService.GetResource(ResourceGroup, "LogOff"), StringComparison.OrdinalIgnoreCase))
            {
                //Initiate logout.
                await authenticationService.InvalidateCurrentSessionAsync();
                return;
            }

            if (result.Equals(resourceService.GetResource(ResourceGroup, "LeaveApp"), StringComparison.OrdinalIgnoreCase))
            {
                ExitAppNative();
                return;
            }
        }

        /// <summary>
        /// The platform subclass supplies how the app actually exits.
        /// </summary>
        protected abstract void ExitAppNative();
    }
}
