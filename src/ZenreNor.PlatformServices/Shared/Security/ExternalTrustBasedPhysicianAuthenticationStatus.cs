/*
 * None is 0 and EnrollmentRequired is explicitly 1.
 */
namespace ZenreNor.PlatformServices.Shared.Security
{
	public enum ExternalTrustBasedPhysicianAuthenticationStatus
	{
		None,
		EnrollmentRequired = 0x1
	}
}
