/*
 * Authentication result that also hands out HiX credentials on request.
 */
using ZenreNor.Mobile.Core.Authentication;

namespace ZenreNor.Mobile.Modules.Authentication.Publics.Azure
{
	public interface IHASAuthenticationResult : IAuthenticationResult
	{
		ICredentials GetHiXCredentials();
	}
}
