/*
 * Lists range check outcomes; Valid is 0, so a default value reads as Valid.
 */
namespace ZenreNor.PlatformServices.Shared.Utilities
{
	public enum DateTimeRangeValidity
	{
		Valid,
		NotYetValid,
		Expired
	}
}
