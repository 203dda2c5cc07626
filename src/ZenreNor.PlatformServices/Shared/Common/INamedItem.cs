/*
 * Declares a contract for items that expose a read-only string Name.
 */
namespace ZenreNor.PlatformServices.Shared.Common
{
	public interface INamedItem
	{
		string Name
		{
			get;
		}
	}
}
