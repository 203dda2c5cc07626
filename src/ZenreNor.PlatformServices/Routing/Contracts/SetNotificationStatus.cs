/*
 * Outcome status returned by SetNotificationForPatientAsync inside its ExchangeObjectWithStatus
 * result.
 */
namespace ZenreNor.PlatformServices.Routing.Contracts
{
	public enum SetNotificationStatus
	{
		Success = 0,
		/// <summary>
		/// Implicitly numbered 1.
		/// </summary>
		Failure
	}
}
