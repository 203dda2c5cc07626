/*
 * Fluent chain: WithAzureAuthentication, then WithHASAuthentication, yields the executor that runs
 * authentication.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Publics.Azure
{
	public interface IAzureAuthenticator
	{
		IAzureHasAutenticator WithAzureAuthentication();
	}

	public interface IAzureHasAutenticator
	{
		IAzureAuthenticationExecutor WithHASAuthentication();
	}
}
