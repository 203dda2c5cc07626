/*
 * Holds the outcome of a sign-in: the MSAL AuthenticationResult, an AuthenticationStateResult and,
 * once set, a HAS user token, readable only through the explicit members of its three interfaces.
 * The constructor is private, so instances come only from the static factories; Create stores no
 * AuthenticationResult, so the Azure accessors then return empty strings and no HAS token can be
 * set. SetHasUserToken changes this instance and returns it as the HAS view.
 */
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.PlatformServices.Shared.Security;
using Microsoft.Identity.Client;

namespace ZenreNor.Mobile.Core.Models.Authentication
{

    internal class AuthenticationState : IAuthenticationState, IAzureAuthenticationState, IHASAuthenticationState
    {
        private AuthenticationResult _authenticationResult;
        private TokenReference _userToken;
        private AuthenticationStateResult _authenticationState;
        AuthenticationResult IAzureAuthenticationState.Result => _authenticationResult;

        AuthenticationStateResult IAuthenticationState.AuthenticationState => _authenticationState;

        string IAzureAuthenticationState.AuthenticationResultUsername => GetAuthenticationResultUsername();

        private AuthenticationState() { }

        public static IAuthenticationState Create(AuthenticationStateResult authenticationState)
        {
            return CreateAzureAuthenticationState(null, authenticationState);
        }

        internal static IAzureAuthenticationState CreateAzureAuthenticationState(AuthenticationResult authenticationResult, AuthenticationStateResult authenticationState)
        {
            return new AuthenticationState()
            {
                _authenticationResult = authenticationResult,
                _authenticationState = authenticationState
            };
        }

        private IHASAuthenticationState SetHasUserToken(TokenReference tokenReference)
        {
            // Throws InvalidOperationException for states made by Create, so a HAS token can only
            // follow an Azure result.
            if (_authenticationResult == null)
            {
                throw new System.InvalidOperationException("Can't authenticate HAS without Azure. AuthenticationState is only for Azure authentication.");
            }
            _userToken = tokenReference;
            return this;
        }

        private TokenReference GetHasUserToken()
        {
            // Null unless both an Azure result and a token are present.
            if (_authenticationResult == null || _userToken == null)
            {
                return null;
            }

            return _userToken;
        }

        private string GetAccessToken()
        {
            // Empty string rather than null when there is no result or no access token.
            if (_authenticationResult == null || _authenticationResult.AccessToken == null)
            {
                return string.Empty;
            }

            return _authenticationResult.AccessToken;
        }

        private string GetAuthenticationResultUsername()
        {
            // The username is read only when an access token exists; otherwise the result is
            // empty.
            if (_authenticationResult == null || _authenticationResult.AccessToken == null)
            {
                return string.Empty;
            }

            return _authenticationResult.Account.Username;
        }

        string IAzureAuthenticationState.GetAzureAccessToken()
        {
            return GetAccessToken();
        }

        TokenReference IHASAuthenticationState.GetHasUserToken()
        {
            return GetHasUserToken();
        }

        IHASAuthenticationState IHASAuthenticationState.SetHasUserToken(TokenReference tokenReference)
        {
            return SetHasUserToken(tokenReference);
        }
    }

}
