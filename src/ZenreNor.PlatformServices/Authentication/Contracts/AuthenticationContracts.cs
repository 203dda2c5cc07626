/*
 * Enumerations for the HTTP request method and the SAML 2.0 message binding.
 */
namespace ZenreNor.PlatformServices.Authentication.Contracts
{
	public enum WebRequestMethod
	{
		GET,
		POST,
	}

	public enum Saml2Binding
	{
		Redirect,
		Post
	}
}
