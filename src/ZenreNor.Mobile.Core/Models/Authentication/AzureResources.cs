/*
 * Checks the Azure registration settings and builds the MSAL public client application from them.
 * Create throws InvalidOperationException for a blank client or resource id, a tenant id that
 * AzureAuthority rejects, or a null redirect URI, and otherwise stores one scope derived from the
 * resource id. CreatePublicClientApplication hands this object and a set of options to a builder
 * service.
 */
using ZenreNor.Mobile.Core.Services.Interface;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Core.Models.Authentication
{

    internal class AzureResources : IAzureResources
    {
        private const string StandardHASAccessScope = "HAS.Access";

        public string ClientId { get; private set; }

        public string ResourceId { get; private set; }

        public Uri RedirectUri { get; private set; }

        public IAzureAuthority Authority { get; private set; }

        public IEnumerable<string> Scopes { get; private set; }

        /// <summary>
        /// Looked up in ServiceLocator on every access rather than stored.
        /// </summary>
        private IAzureClientApplicationBuilderService AzureBuilderService => ServiceLocator.Default.GetService<IAzureClientApplicationBuilderService>();

        private AzureResources() { }

        public static IAzureResources Create(string clientId, string resourceId, string tenantId, Uri redirectUri)
        {
            if (string.IsNullOrWhiteSpace(clientId))
            {
                throw new InvalidOperationException("Client Id is not filled in. Please check Azure and HiX Desktop");
            }

            if (string.IsNullOrWhiteSpace(resourceId))
            {
                throw new InvalidOperationException("Resource Id is not filled in. Please check Azure and HiX Desktop");
            }

            // mayUseCommon is left false, so the tenant must be an absolute URI or a GUID; a null
            // tenantId throws NullReferenceException inside Create rather than the message below.
            IAzureAuthority authority = AzureAuthority.Create(tenantId);
            if(authority == null)
            {
                throw new InvalidOperationException("Given tenant id is not valid. Please check Azure for the correct Id and configure it so in HiX Desktop");                
            }

            if (redirectUri == null)
            {
                throw new InvalidOperationException("Redirect uri is not set. Please check Azure for the correct redirect uri and set this correct.");                
            }

            var scope = $"api://{resourceId}/{StandardHASAccessScope}";
            return new AzureResources
            {
                ClientId = clientId,
                ResourceId = resourceId,
                Authority = authority,
                RedirectUri = redirectUri,
                Scopes = new List<string>() { scope }
            };
        }

        public IPublicClientApplication CreatePublicClientApplication()
        {
            return AzureBuilderService.CreatePublicClientApplication(this, GetPublicClientApplicationOptions());
        }

        private PublicClientApplicationOptions GetPublicClientApplicationOptions()
        {
            // Only the client id and logging settings are set here: PII logging stays off and only
            // warnings and worse are logged.
            return new PublicClientApplicationOptions
            {
                ClientId = ClientId,
                EnablePiiLogging = false,
                LogLevel = Microsoft.Identity.Client.LogLevel.Warning,
            };
        }
    }

}
