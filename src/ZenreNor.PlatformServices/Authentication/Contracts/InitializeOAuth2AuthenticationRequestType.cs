/*
 * Lists the request kinds exposed through IOAuth2Request.RequestType, including refresh tokens.
 */
namespace ZenreNor.PlatformServices.Authentication.Contracts
{
	public enum InitializeOAuth2AuthenticationRequestType
	{
		Code,
		AuthorizationCode,
		RefreshToken,
		Context
	}
}
