/*
 * Internal factory that creates an MSAL public client application from a set of Azure resources
 * and client application options.
 */
using ZenreNor.Mobile.Core.Models.Authentication;
using Microsoft.Identity.Client;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    internal interface IAzureClientApplicationBuilderService
    {
        IPublicClientApplication CreatePublicClientApplication(IAzureResources resources, PublicClientApplicationOptions clientApplicationOptions);
    }
}
