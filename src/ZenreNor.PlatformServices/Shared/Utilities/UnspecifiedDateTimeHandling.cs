/*
 * Sets how unspecified date-times are taken, as local or as UTC; AssumeLocal is 0.
 */
namespace ZenreNor.PlatformServices.Shared.Utilities
{
	public enum UnspecifiedDateTimeHandling
	{
		AssumeLocal,
		AssumeUtc,
    }
}
