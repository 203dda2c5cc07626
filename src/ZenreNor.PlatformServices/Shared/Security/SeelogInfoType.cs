/*
 * Info kinds with fixed values 0 to 3, so reordering the members keeps their numbers.
 */
namespace ZenreNor.PlatformServices.Shared.Security
{
	public enum SeelogInfoType
	{
		EmergencyProcedure = 0,
		ObjectInfo = 1,
		Overview = 2,
		UserDefined = 3,
	}
}
