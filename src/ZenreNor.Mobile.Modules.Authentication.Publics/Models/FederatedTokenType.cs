/*
 * Tells which federated token is meant: access token or ID token.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Publics.Models
{
	public enum FederatedTokenType
	{
		AccessToken,
		IdToken,
	}
}
