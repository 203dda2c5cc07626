/*
 * Lists outcome codes; Ok is 0 and the default, and the other three follow in order.
 */
namespace ZenreNor.PlatformServices.Shared.Security
{
	public enum SeeLogResult
	{
		Ok,
		SeeLogDisabled,
		NoLogUser,
		Exception,
	}
}
