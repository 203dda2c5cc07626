using ZenreNor.Mobile.Core.Models.Authentication;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// SetTenant defines the MSAL application that sign-on uses, so it has to be called before
    /// AuthenticateAsync. Here sign-out is keyed by username, unlike IAuthenticationService, which
    /// takes a reason.
    /// </summary>
    public interface IAzureAuthenticationService
    {
        /// <summary>
        /// Authenticates the user for a certain set of resouces.
        /// </summary>
        /// <param name="loginHint"> The logged in user.</param>
        /// <returns> A task containing a <see cref="IAuthenticationState"/> with the returned access tokens keyed to their resource.</returns>
        Task<IAuthenticationState> AuthenticateAsync(string loginHint = "");

        /// <summary>
        /// Defines the application that will be responsible for MSAL sign-on.
        /// </summary>
        /// <param name="clientId"> The clientID of the application.</param>
        /// <param name="tenantId"> The tenantID of the user(s).</param>
        /// <param name="resourceId"> The id of the resource served by the application.</param>
        void SetTenant(string clientId, string tenantId, string resourceId);

        /// <summary>
        /// Invalidates the current session for the specified user.
        /// </summary>
        /// <param name="username"> The user who will be sent for sign-out.</param>
        Task InvalidateCurrentSessionAsync(string username);
    }
}
