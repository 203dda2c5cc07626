/*
 * Sets how date-time values are treated: Utc, Local or KeepSpecified, with Utc as 0.
 */
namespace ZenreNor.PlatformServices.Shared.Utilities
{
	public enum DateTimeHandling
	{
		Utc,
		Local,
		KeepSpecified,
    }
}
