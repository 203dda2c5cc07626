using ZenreNor.Mobile.Core.Models.Authentication;
using ZenreNor.Mobile.Core.Services.Interface;

using Microsoft.Identity.Client;

namespace ZenreNor.Mobile.Core.Services
{
    /// <summary>
    /// Platform projects subclass this to add native builder parameters before the app is built.
    /// </summary>
    internal abstract class AzureClientApplicationBuilderService : IAzureClientApplicationBuilderService
    {
        /// <summary>
        /// This method is a Non native
        /// </summary>
        public virtual IPublicClientApplication CreatePublicClientApplication(IAzureResources resources, PublicClientApplicationOptions clientApplicationOptions)
        {
            // Pins the public Azure cloud and the tenant GUID, and validates the authority through
            // the final true argument.
            var builder = PublicClientApplicationBuilder.CreateWithApplicationOptions(clientApplicationOptions)
                    .WithAuthority(AzureCloudInstance.AzurePublic, resources.Authority.TenantIdGuid, true)
                    .WithRedirectUri(resources.RedirectUri.AbsoluteUri);

            //Fire native method what sets specific platform parameters
            builder = CreatePublicClientApplicationWithPlatformParameters(builder);

            //Build common app
            return builder.Build();
        }

        /// <summary>
        /// Method to implement in native projects.
        /// Main purpose is to set up platform specific parameters.
        /// </summary>
        public abstract PublicClientApplicationBuilder CreatePublicClientApplicationWithPlatformParameters(PublicClientApplicationBuilder builder);
    }
}
