using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Models.Authentication;
using Microsoft.Identity.Client;

namespace ZenreNor.Mobile.Core.Models.Authentication
{
    /// <summary>
    /// Interface that hold the Azure specific resources and objects
    /// </summary>
    public interface IAzureResources
    {
        /// <summary>
        /// Gets the Azure authority.
        /// </summary>
        IAzureAuthority Authority { get; }

        /// <summary>
        /// Gets the client ID.
        /// </summary>
        string ClientId { get; }

        /// <summary>
        /// Gets the redirect URI.
        /// </summary>
        Uri RedirectUri { get; }

        /// <summary>
        /// Gets the resource ID.
        /// </summary>
        string ResourceId { get; }

        /// <summary>
        /// Gets the scopes.
        /// </summary>
        IEnumerable<string> Scopes { get; }

        /// <summary>
        /// Returns a public client application.
        /// </summary>
        IPublicClientApplication CreatePublicClientApplication();
    }
}
