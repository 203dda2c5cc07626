using System;

namespace ZenreNor.Mobile.Core.Models.Authentication
{
    /// <summary>
    /// Interface for Azure authority.
    /// </summary>
    public interface IAzureAuthority
    {
        /// <summary>
        /// Gets whether the common authority may be used.
        /// </summary>
        bool MayUseCommon { get; }

        /// <summary>
        /// Gets the tenant ID for the user's organisation.
        /// </summary>
        Guid TenantIdGuid { get; }

        /// <summary>
        /// Gets the tenant URI for the user's organisation.
        /// </summary>
        Uri TenantUri { get; }

        /// <summary>
        /// Returns the authority of this <see cref="AuthenticationConfiguration" /> as a <see cref="string" />.
        /// </summary>
        /// <returns>
        /// The authority of this <see cref="AuthenticationConfiguration" />.
        /// </returns>
        string GetAuthorityUrlAsString();
    }
}
