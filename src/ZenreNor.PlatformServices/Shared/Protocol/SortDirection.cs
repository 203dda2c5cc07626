/*
 * Gives the sort order; Ascending is 0 and therefore the default value.
 */
namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public enum SortDirection
	{
		Ascending,
		Descending,
    }
}
