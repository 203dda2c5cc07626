/*
 * Lists view kinds with explicit values 0 to 5, None being 0.
 */
namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public enum ViewType
	{
		None	= 0,
		List	= 1,
		Read	= 2,
		Update	= 3,
		Create	= 4,
		Delete	= 5
	}
}
