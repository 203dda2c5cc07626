/*
 * Declares initial token fault codes; None, value 0, means no fault.
 */
namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public enum CSInitialTokenFaultCode
	{
		None                  = 0,
		AppVersionNotAllowed = 1
	}
}
