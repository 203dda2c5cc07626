using Microsoft.Identity.Client;

namespace ZenreNor.Mobile.Core.Models.Authentication
{
    /// <summary>
    /// Interface for the Azure-Authentication result.
    /// </summary>
    public interface IAzureAuthenticationState : IAuthenticationState
    {
        /// <summary>
        /// Gets the Azure access token.
        /// </summary>
        /// <returns><see cref="string"/> token</returns>
        string GetAzureAccessToken();

        /// <summary>
        /// Gets the Azure authentication result.
        /// </summary>
        AuthenticationResult Result { get; }

        /// <summary>
        /// Gets the username from the authentication result as a string.
        /// </summary>
        string AuthenticationResultUsername { get; }
    }
}
