using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.PlatformServices.Shared.Security;

namespace ZenreNor.Mobile.Core.Models.Authentication
{
    /// <summary>
    /// Interface for the HIS-Authentication result.
    /// </summary>
    public interface IAuthenticationState
    {
        /// <summary>
        /// Gets the authentication state of the user.
        /// </summary>
        AuthenticationStateResult AuthenticationState { get; }
    }

    /// <summary>
    /// Interface for the HAS-Authentication result.
    /// </summary>
    public interface IHASAuthenticationState : IAuthenticationState
    {
        /// <summary>
        /// Gets the HAS user token.
        /// </summary>
        TokenReference GetHasUserToken();

        /// <summary>
        /// Sets the HAS user token.
        /// </summary>
        /// <param name="tokenReference">The token reference.</param>
        IHASAuthenticationState SetHasUserToken(TokenReference tokenReference);
    }
}
