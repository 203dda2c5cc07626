/*
 * Has two values only: None is 0 and Fault is 1.
 */
namespace ZenreNor.PlatformServices.Shared.Security
{
	public enum SqapiAuthenticationStatus
	{
		None,
		Fault
	}
}
