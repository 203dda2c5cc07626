/*
 * Contract for an Azure authentication method that receives credentials with a token reference and
 * an authenticator to use.
 */
using ZenreNor;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.PlatformServices.Shared.Security;

namespace ZenreNor.Mobile.Modules.Authentication.Publics.Azure.AuthenticationMethods
{
	public interface IAzureAuthenticationMethod
	{
		void SetTokens(ICredentials credentials, TokenReference tokenReference);

		void SetAuthenticator(IAzureAuthenticator azureAuthenticator);
	}
}
