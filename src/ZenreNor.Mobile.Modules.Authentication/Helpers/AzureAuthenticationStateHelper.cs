/*
 * Turns an authentication state result into a message for the user. The message is looked up by
 * key in the "Authentication" resource group through the resource service from the service
 * locator.
 */
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Authentication.Helpers
{
    public static class AzureAuthenticationStateHelper
    {
        public static string GetAuthenticationStatusMessage(this AuthenticationStateResult authenticationStateResult)
        {
            // The resource service is resolved again on every call, so the service locator must be
            // able to supply it whenever this runs.
            var resourceService = Core.ServiceLocator.Default.GetService<IResourceService>();

            switch (authenticationStateResult)
            {
                case AuthenticationStateResult.NoAADEnrollment:
                    return resourceService.GetResource("Authentication", "NoAADEnrollmentAuthenticationResult");
                case AuthenticationStateResult.Failed:
                    return resourceService.GetResource("Authentication", "LogonFailed");
                case AuthenticationStateResult.Enrolling:
                    return resourceService.GetResource("Authentication", "AzureLogonSubTitle");
                case AuthenticationStateResult.Cancel:
                    return resourceService.GetResource("Authentication", "CancelAADEnrollment");
                // Any result not listed above falls back to the generic Azure error message.
                default:
                    return resourceService.GetResource("Authentication", "AzureAuthError");
            }
        }
    }
}
