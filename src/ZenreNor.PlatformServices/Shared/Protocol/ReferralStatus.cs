/*
 * Lists referral states numbered 0 to 5 in order, with NOT_FOUND as 0 and the default.
 */
namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public enum ReferralStatus
	{
		NOT_FOUND,
		PLANNED,
		CANCELLED,
		NOT_PLANNABLE,
		EXPIRED,
		VALID
	}
}
