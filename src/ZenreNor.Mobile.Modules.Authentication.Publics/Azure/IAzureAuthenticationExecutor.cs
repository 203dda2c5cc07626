/*
 * Runs an authentication asynchronously and yields a result carrying the authentication state.
 */
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Authentication.Publics.Azure
{
	public interface IAzureAuthenticationExecutor
	{
		Task<IAuthenticationResult> AuthenticateAsync();
	}
}
