/*
 * Declares two identities, Application and AuthenticatedUser, implicitly numbered 0 and 1.
 */
namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public enum ExecuteAs
	{
		Application,
		AuthenticatedUser
	}
}
